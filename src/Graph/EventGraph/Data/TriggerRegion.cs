using System;

namespace Graph.EventGraph.Data {
    /**
     * The purpose of this flag is the setup what is required for a <code>TriggerEvent</code> to trigger
     */
    [Flags]
    public enum TriggerRegion : Int32 {
        /// <summary>
        /// No region requirement is set.
        /// </summary>
        None = 0,
  
        /**
         * Is fulfilled when an intermediate zone is reached
         */
        IntermediateArea = 1 << 0,
        
        /**
         * Is fulfilled when the Sector of the target is discovered for the first time. Each Sector is required to discover
         */
        Sector = 1 << 1,
        
        /**
         * Is fulfilled when when a zone is discovered for the first time. Each zone can be covered on multiple sectors.
         */
        Zone = 1 << 2,
        
        /**
         * Is fulfilled when a specific field inside a zone is discovered for the first time.
         * Please keep an eye on the following thing: as soon as one field was discovered on the same zone (at the same time) the zone is discovered.
         * 
         * This method has no effect if used without <code>TriggerEvent.colonyLocaIndex</code>
         */
        ZoneEntity = 1 << 3
    }
    
    /// <summary>
    /// Decides at which point a trigger is checked; stored by position, so keep the order.
    /// </summary>
    [Serializable]
    public enum TriggerTime {
        Always, ZoneDiscovered, ZoneOccupied, BridgeDiscovered
    }
}
