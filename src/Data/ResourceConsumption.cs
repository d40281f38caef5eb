/*
 * Tracks how much of one resource adults and children use per second. Fractional amounts build up
 * in accumulatedValue, so whole units can be taken out over time while the remainder carries over.
 */
using System;
using UnityEngine;

namespace Data
{
    [Serializable]
    public struct ResourceConsumption
    {
        [Tooltip("Name of the consumption(just useful for Inspector)")]
        public string name;

        [StringID(StringIDAttribute.StringIDType.Resource, false)]
        public int resourceID;

        [Tooltip("Amount of this resource to be removed per second for every adult")]
        public float adultAmountPerSecond;

        [Tooltip("Amount of this resource to be removed per second for every child")]
        public float childAmountPerSecond;

        [HideInInspector]
        public float accumulatedValue;

        public void Progress(float dt, int adultAmount, int childAmount)
        {
            accumulatedValue += GetAmount(dt, adultAmount, childAmount);
        }

        public float GetRest()
        {
            return accumulatedValue;
        }

        public float GetAmount(float dt, int adultAmount, int childrenAmount)
        {
            return dt * adultAmountPerSecond * adultAmount + dt * childAmountPerSecond * childrenAmount;
        }

        /// <summary>
        /// With 3 adults at 0.1 and 2 children at 0.05 over dt 2, each Progress adds 0.8. After two
        /// calls 1.6 is stored; this returns 1 and keeps 0.6.
        /// </summary>
        public int GetIntAndKeepRest()
        {
            int retVal = Mathf.FloorToInt(accumulatedValue);
            accumulatedValue -= retVal;
            return retVal;
        }
    }
}
