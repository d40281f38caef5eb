/*
 * Holds the resources a production step outputs, its duration, and a hidden output category id.
 */
using System;
using Data;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 124, DontExposeToUnity = true)]
    public struct ProductionComponent
    {
        public ResourceAmount[] outputResources;
        public float productionTime;

        [HideInInspector]
        public int outputCategoryID;
    }
}
