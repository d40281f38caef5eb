using System;
using System.Collections.Generic;
using Data;
using UnityEngine;

namespace SharedData.Data.RuinSets {
    /// <summary>
    /// A single spawn spot for ruin loot, with optional resources that override the resource set.
    /// </summary>
    [Serializable]
    public struct LootPoint {
        /**
         * The location where the loot should spawn.
         */
        public Vector3 position;
        
        /**
         * The mesh index/indices that can be used to find the children mesh
         */
        public List<int> childMeshIndices;
        
        /**
         * List of predefined resources that can override the resource sets on spawn.
         */
        public ResourceAmount[] resourceOverrides;
    }
}
