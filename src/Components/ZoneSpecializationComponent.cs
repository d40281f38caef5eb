/*
 * Lists signed changes to zone specialization values. A building applies them when built and
 * withdraws them when destroyed.
 */
using System;
using UnityEngine;

namespace Components
{    
    [Serializable]
    [Generator.EZComponent("EZEcsWorld", 107, DontExposeToUnity = false, Serialize = true)]
    public struct ZoneSpecializationComponent
    {
        public enum Specialization
        {
            /// <summary>
            /// Economy is 0, so a default ChangeSpecializationAmount targets Economy.
            /// </summary>
            Economy,
            Ecology,
            Society,
        }

        [Serializable]
        public struct ChangeSpecializationAmount
        {
            [Tooltip("The zone specialization that should be changed")]
            public Specialization specialization;
            [Tooltip("de-/increment zone specialization by this amount")]
            public int amount;
        }
        
        [Tooltip("Zone specialization amounts will be changed by these values, once the building is built. Values will be removed, if the building is destroyed.")]
        public ChangeSpecializationAmount[] changeAmounts;
    }
}
