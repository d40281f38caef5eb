/*
 * Holds a base storage value for all categories, per-category overrides, and used amounts keyed by
 * int.
 */
using System;
using System.Collections.Generic;
using Data;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world: "EZEcsWorld", order: 115)]
    public struct StorageComponent
    {
        public int baseValueForAllCategories;
        public CategoryAmount[] overrideBaseValue;
        
        /// <summary>
        /// Unity's serializer does not handle Dictionary.
        /// </summary>
        public Dictionary<int, int> usedCategories;
    }
}
