using System;
using System.Collections.Generic;
using Data;
using UnityEngine;

namespace SharedData.Data.POIs {
    /// <summary>
    /// One production stage of a POI: what it spawns, how often, and the caps.
    /// </summary>
    [Serializable]
    public struct POIResourceProductionStage {
        /**
         * This defines how often the resources in this stage should be spawned
         */
        [Tooltip("The interval to spawn the set resources in seconds")]
        public float interval;
        
        /**
         * The resources to be spawned for this stage
         */
        [Tooltip("The resources to spawn")]
        public List<ResourceAmount> resources;
        
        /**
         * If a special cap is needed for the productions, it can be set here.
         */
        [Tooltip("The custom max cap per resource")]
        public List<ResourceAmount> maxCaps;
    }
}
