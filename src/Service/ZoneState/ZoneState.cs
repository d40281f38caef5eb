using System;

namespace Service.ZoneState {
    /// <summary>
    /// Bits 4 and 5 are left free so that each bit index matches its ZoneStates index, for example
    /// Sickness is bit 6.
    /// </summary>
    [Flags, GenerateLocaHashFromEnum(GenerateLocaHashType.Name, GenerateLocaHashType.Description)]
    public enum ZoneState : UInt32 {
        
        /**
         * A sandstorm is happening at the zone
         */
        InSandstorm      = 1 << 0,
        
        /**
         * The zone is completely covered in sand. It is not working anymore
         */
        Sanded           = 1 << 1,
        
        /**
         * A drought is ongoing
         */
        InDrought        = 1 << 2,
        
        /**
         * It's raining.
         */
        Raining          = 1 << 3,

        Sickness = 1 << 6,
        RadiationStorm = 1 << 7
    }
    
    /// <summary>
    /// Indices 4 and 5 (no food, no water) have no ZoneState flag, yet they still count toward
    /// STATES_COUNT.
    /// </summary>
    public static class ZoneStates {

        /**
         * Please keep order of these get in sync with the order of actual value hold in the component "ZoneStateComponent".
         */
        public const int STATE_IN_SANDSTORM = 0;
        public const int STATE_SANDED = 1;
        public const int STATE_IN_DROUGHT = 2;
        public const int STATE_RAINING = 3;
        public const int STATE_HAS_NO_FOOD = 4;
        public const int STATE_HAS_NO_WATER = 5;
        public const int STATE_SICKNESS = 6;
        public const int STATE_RADIATION_STORM = 7;
        
        /// <summary>
        /// Must stay one more than the highest index, here 7 + 1.
        /// </summary>
        public const int STATES_COUNT = 8;
    }
}
