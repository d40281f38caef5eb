/*
 * Holds the limit on queued elements for manual production, and a hidden flag that records whether
 * the current queue element has been set up.
 */
#region

using System;
using UnityEngine;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 98, Serialize = true, InitialPoolSize = 95, DontExposeToUnity = false)]
    public struct ManualProductionComponent
    {
        [Tooltip("Amount of elements that are allowed in the process-queue")]
        public int maxQueueElements;
        
        [HideInInspector]
        public bool currentElementInitialized;
    }
}
