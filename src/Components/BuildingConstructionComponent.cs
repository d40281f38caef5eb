/*
 * Links a building under construction to a separate timer entity; Init stores that entity's id and
 * nothing else is kept.
 */
using Data;
using Generator;
using PropertyAttribute = UnityEngine.PropertyAttribute;
using StringIDType = StringIDAttribute.StringIDType;

namespace Components
{
    [System.Serializable]
    [EZComponent("EZEcsWorld", 125, InitialPoolSize = 16, DontExposeToUnity = true)]
    public struct BuildingConstructionComponent
    {
        public int constructionTimerEntity;

        public void Init(int timerEntity)
        {
            this.constructionTimerEntity = timerEntity;
        }
    }
}
