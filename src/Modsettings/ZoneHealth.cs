/*
 * Holds the values that drive a zone's health: a per-minute change for each radiation level, four
 * additive condition buffs, the adapt speed and the starting health. ApplyFrom merges a later
 * instance in four groups. Each group is applied only when other sets that group's flag, leaving
 * the remaining groups untouched.
 */
using System;
using UnityEngine;

namespace Modsettings
{
    [Serializable]
    public class ZoneHealth
    {
        /// <summary>
        /// The whole struct is replaced at once, so all four levels always come from the same
        /// layer.
        /// </summary>
        [Serializable]
        public struct RadiationBuff
        {
            [Tooltip("No radiation. Negative value = Reduce health per minute. Positive value = Increase health per minute. Range -1 to 1")]
            public float none;
            [Tooltip("Low radiation. Negative value = Reduce health per minute. Positive value = Increase health per minute. Range -1 to 1")]
            public float low;
            [Tooltip("Medium radiation. Negative value = Reduce health per minute. Positive value = Increase health per minute. Range -1 to 1")]
            public float medium;
            [Tooltip("High radiation. Negative value = Reduce health per minute. Positive value = Increase health per minute. Range -1 to 1")]
            public float high;
        }
        public bool overwriteRadiationBuffs = false;
        public RadiationBuff radiationBuffs;

        [Space]
        public bool overrideBuffValues = false;
        [Tooltip("Low on food. Value will be added to target health of zone (-1 = -100%, 1 = +100%).")]
        public float lowFoodBuff = -0.2f;
        [Tooltip("Too many corpses. Value will be added to target health of zone (-1 = -100%, 1 = +100%).")]
        public float corpsesBuff = -0.25f;
        [Tooltip("Homeless settlers. Value will be added to target health of zone (-1 = -100%, 1 = +100%).")]
        public float homelessSettlersBuff = -0.2f;
        [Tooltip("Sickness active. Value will be added to target health of zone (-1 = -100%, 1 = +100%).")]
        public float sicknessBuff = -0.2f;

        [Space]
        public bool overrideHealthAdaptSpeed = false;
        /// <summary>
        /// At the default 0.0014, the tooltip's formula gives 1 / 0.0014 ≈ 714 time units from 0%
        /// to 100% health.
        /// </summary>
        [Tooltip("How fast the health will move towards its target value. To calculate how long it would take from 0% to 100% health you can do: 1 / speed.")]
        public float healthAdaptSpeed = 0.0014f;

        [Space]
        public bool overrideDefaultZoneHealth = false;
        [Tooltip("The default zone health when a zone is first occupied by the player.")]
        public float defaultZoneHealth = 0.5f;

        /// <summary>
        /// Only other's flags are read, and other must be non-null. The order of assignments inside
        /// each group does not matter, since the fields are independent.
        /// </summary>
        public void ApplyFrom(ZoneHealth other)
        {
            if (other.overwriteRadiationBuffs)
            {
                this.radiationBuffs = other.radiationBuffs;
            }
            if(other.overrideBuffValues)
            {
                this.lowFoodBuff = other.lowFoodBuff;
                this.corpsesBuff = other.corpsesBuff;
                this.sicknessBuff = other.sicknessBuff;
                this.homelessSettlersBuff = other.homelessSettlersBuff;
            }
            if (other.overrideHealthAdaptSpeed)
            {
                this.healthAdaptSpeed = other.healthAdaptSpeed;
            }
            if (other.overrideDefaultZoneHealth)
            {
                this.defaultZoneHealth = other.defaultZoneHealth;
            }
        }

    }
}
