/*
 * Holds the values that shift a zone's target happiness: one additive buff per radiation level,
 * five condition buffs, the adapt speed and the starting happiness. ApplyFrom copies them from a
 * later instance in four independent groups. Each group is gated by its own flag on other, so a
 * mod can change one group and leave the others.
 */
using Data;
using System;
using UnityEngine;

namespace Modsettings
{
    [Serializable]
    public class ZoneHappiness
    {
        /// <summary>
        /// Copied as a whole struct, so overriding radiation means supplying all four levels; a
        /// level left at its default is 0.
        /// </summary>
        [Serializable]
        public struct RadiationBuff
        {
            [Tooltip("No radiation. Value will be added to target happiness of zone (-1 = -100%, 1 = +100%).")]
            public float none;
            [Tooltip("Low radiation. Value will be added to target happiness of zone (-1 = -100%, 1 = +100%).")]
            public float low;
            [Tooltip("Medium radiation. Value will be added to target happiness of zone (-1 = -100%, 1 = +100%).")]
            public float medium;
            [Tooltip("High radiation. Value will be added to target happiness of zone (-1 = -100%, 1 = +100%).")]
            public float high;
        }
        public bool overwriteRadiationBuffs = false;
        public RadiationBuff radiationBuffs;

        [Space]
        public bool overrideBuffValues = false;
        [Tooltip("Low on food. Value will be added to target happiness of zone (-1 = -100%, 1 = +100%).")]
        public float lowFoodBuff = -0.2f;
        [Tooltip("Low on water. Value will be added to target happiness of zone (-1 = -100%, 1 = +100%).")]
        public float lowWaterBuff = -0.2f;
        [Tooltip("Homeless settlers. Value will be added to target happiness of zone (-1 = -100%, 1 = +100%).")]
        public float homelessSettlersBuff = -0.2f;
        [Tooltip("Too many corpses. Value will be added to target happiness of zone (-1 = -100%, 1 = +100%).")]
        public float corpsesBuff = -0.2f;
        [Tooltip("Sickness active. Value will be added to target happiness of zone (-1 = -100%, 1 = +100%).")]
        public float sicknessBuff = -0.2f;

        [Space]
        public bool overrideHappinessAdaptSpeed = false;
        /// <summary>
        /// Per the tooltip, the default 0.0014 gives 1 / 0.0014 ≈ 714 time units from 0% to 100%.
        /// </summary>
        [Tooltip("How fast the happiness will move towards its target value. To calculate how long it would take from 0% to 100% happiness you can do: 1 / speed.")]
        public float happinessAdaptSpeed = 0.0014f;

        [Space]
        public bool overrideDefaultZoneHappiness = false;
        [Tooltip("The default zone happiness when a zone is first occupied by the player.")]
        public float defaultZoneHappiness = 0.5f; 

        /// <summary>
        /// Reads only other's flags; this instance's flags are neither checked nor updated, and
        /// other must be non-null.
        /// </summary>
        public void ApplyFrom(ZoneHappiness other)
        {
            if (other.overwriteRadiationBuffs)
            {
                this.radiationBuffs = other.radiationBuffs;
            }
            if (other.overrideBuffValues)
            {
                this.lowFoodBuff = other.lowFoodBuff;
                this.lowWaterBuff = other.lowWaterBuff;
                this.homelessSettlersBuff = other.homelessSettlersBuff;
                this.corpsesBuff = other.corpsesBuff;
                this.sicknessBuff = other.sicknessBuff;
            }
            if (other.overrideHappinessAdaptSpeed)
            {
                this.happinessAdaptSpeed = other.happinessAdaptSpeed;
            }
            if (other.overrideDefaultZoneHappiness)
            {
                this.defaultZoneHappiness = other.defaultZoneHappiness;
            }
        }
    }
}
