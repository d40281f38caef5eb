/*
 * Holds one hidden flag recording whether a cleaner is within radius of this entity.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent("EZEcsWorld", 95, DontExposeToUnity = false, Serialize = true)]
    public struct NeedsResourceCleaningComponent
    {
        [HideInInspector]
        public bool hasCleanerInRadius;
    }
}
