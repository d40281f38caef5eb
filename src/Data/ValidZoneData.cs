using System;
using UnityEngine;

namespace Data {

    /// <summary>
    /// Describes one zone slot a template may be placed on: its size, its rotation and its template
    /// id.
    /// </summary>
    [Serializable]
    public struct ValidZoneData { 
        /// <summary>
        /// Size class of the zone; it selects one of Small, Medium or Large.
        /// </summary>
        public ZoneSize size;

        /**
         * The current rotation of the template in relation to Y-up axis especially used for instantiating the big cans
         */
        [Range(0f, 360f)]
        public float yRotation;

        /**
         * The Zone ID -> referenced to the unique ID of a ZoneTemplate
         */
        public int id;
    }

    /// <summary>
    /// Order matters if stored as int: Small is 0, Medium 1, Large 2.
    /// </summary>
    public enum ZoneSize { Small, Medium, Large }
}
