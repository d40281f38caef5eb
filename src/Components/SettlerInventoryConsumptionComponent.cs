/*
 * Defines per-resource consumption rates for adults and children, each with a hidden running
 * amount. It also holds whether the entity is killed when a resource is unavailable.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world: "EZInterWorld", order: 117, Serialize = true, DontExposeToUnity = false)]
    public struct SettlerInventoryConsumptionComponent
    {
        [Serializable]
        public struct Consumption
        {
            [StringIDAttribute(StringIDAttribute.StringIDType.Resource, false)]
            public int resourceID;
            public float amountPerSecondAdult;
            public float amountPerSecondChild;
            
            /// <summary>
            /// This runtime value sits inside each array element, beside the authored rates, and
            /// HideInInspector does not stop Unity from serializing it.
            /// </summary>
            [HideInInspector]
            public float _currentAmount;
        }

        public Consumption[] consumption;
        public bool killIfNotAvailable;
    }
}
