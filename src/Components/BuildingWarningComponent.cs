/*
 * Tracks a building's active warnings as bits in one int. Bits 1, 2 and 4 each have a setter that
 * sets or clears only its own bit, plus a matching check. Bits 32 to 512 are zone-state warnings
 * that are replaced together through SetZoneStateWarningFlags and read through one check each.
 * HasWarnings reports whether any bit of either kind is set.
 */
using Data;
using UnityEngine;
using Generator;
using PropertyAttribute = UnityEngine.PropertyAttribute;
using StringIDType = StringIDAttribute.StringIDType;

namespace Components
{
    [System.Serializable]
    [EZComponent("EZEcsWorld", 101, DontExposeToUnity = true, Serialize = true)]
    public struct BuildingWarningComponent
    {
        public const int WARNING_NO_WORKERS = 1;
        public const int WARNING_MISSING_REQUIREMENTS = 2;
        public const int WARNING_LIMIT_REACHED = 4;

        /// <summary>
        /// Zone-state flags occupy bits 5 to 9; the values 8 and 16 are not defined here.
        /// </summary>
        public const int WARNING_NULLABLE_ZONESTATE_RAINING = 32;
        public const int WARNING_NULLABLE_ZONESTATE_SANDED = 64;
        public const int WARNING_NULLABLE_ZONESTATE_SANDSTORM = 128;
        public const int WARNING_NULLABLE_ZONESTATE_DROUGHT = 256;
        public const int WARNING_NULLABLE_ZONESTATE_SICKNESS = 512;
        /// <summary>
        /// Equals 32 + 64 + 128 + 256 + 512 = 992, covering every zone-state flag and none of the
        /// three building flags.
        /// </summary>
        public const int WARNING_NULLABLE_ZONESTATE_MASK = 0b1111100000;
         
        public int warningMask;


        public void SetNoWorkers(bool setNoWorkers)
        {
            if (setNoWorkers)
            {
                this.warningMask.SetBits(WARNING_NO_WORKERS);
            }
            else
            {
                this.warningMask.UnsetBits(WARNING_NO_WORKERS);
            }
        }

        public bool HasNoWorkers()
        {
            return warningMask.HasBitsAll(WARNING_NO_WORKERS);
        }


        public void SetLimitReached    (bool setLimitReached)
        {
            if (setLimitReached)
            {
                this.warningMask.SetBits(WARNING_LIMIT_REACHED);
            }
            else
            {
                this.warningMask.UnsetBits(WARNING_LIMIT_REACHED);
            }
        }

        public bool HasLimitReached()
        {
            return warningMask.HasBitsAll(WARNING_LIMIT_REACHED);
        }

        public void SetMissingRequirements(bool missingRequirements)
        {
            if (missingRequirements)
            {
                this.warningMask.SetBits(WARNING_MISSING_REQUIREMENTS);
            }
            else
            {
                this.warningMask.UnsetBits(WARNING_MISSING_REQUIREMENTS);
            }
        }

        public bool HasMissingRequirements()
        {
            return warningMask.HasBitsAll(WARNING_MISSING_REQUIREMENTS);
        }

        public bool HasWarnings()
        {
            // Every defined flag is a positive power of two below the sign bit, so any set flag
            // makes the mask greater than zero.
            return warningMask > 0;
        }
        
        /// <summary>
        /// Clears all five zone-state bits, ORs in the new flags and leaves bits 1, 2 and 4
        /// untouched. Returns true only when the mask actually changed. Example: mask 1 | 32 = 33
        /// with flags 64 gives 1 | 64 = 65 and returns true; a second call with 64 returns false.
        /// Any bits in zoneStateFlags outside the mask are ORed in as well.
        /// </summary>
        public bool SetZoneStateWarningFlags(int zoneStateFlags) 
        {
            var original_Mask = warningMask;
            warningMask &= ~WARNING_NULLABLE_ZONESTATE_MASK;
            warningMask |= zoneStateFlags;
            
            return !(original_Mask == warningMask);
        }

        public bool HasZoneStateRaining()
        {
            return warningMask.HasBitsAll(WARNING_NULLABLE_ZONESTATE_RAINING);
        }

        public bool HasZoneStateSanded()
        {
            return warningMask.HasBitsAll(WARNING_NULLABLE_ZONESTATE_SANDED);
        }

        public bool HasZoneStateSandstorm()
        {
            return warningMask.HasBitsAll(WARNING_NULLABLE_ZONESTATE_SANDSTORM);
        }

        public bool HasZoneStateDrought()
        {
            return warningMask.HasBitsAll(WARNING_NULLABLE_ZONESTATE_DROUGHT);
        }

        public bool HasZoneStateSickness()
        {
            return warningMask.HasBitsAll(WARNING_NULLABLE_ZONESTATE_SICKNESS);
        }
    }
}
