using System;

namespace Graph.EventGraph.Data {
    
    /**
     * A structure for building types and amounts of buildings of given type.
     * For example: Type: Tent, Amount: 5
     */
    [Serializable]
    public struct BuildingAmount {
        /// <summary>
        /// Resource-string id of the building type, not an index into a list.
        /// </summary>
        [StringID(StringIDAttribute.StringIDType.Building)] 
        public int buildingType;
        /// <summary>
        /// Number of buildings of that type, for example 5 tents.
        /// </summary>
        public int amount;
    }
}
