/*
 * Holds weapon stats: damage per attack, the seconds between attacks, and range in meters.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 124, DontExposeToUnity = false, Serialize = true)]
    public struct WeaponComponent
    {
        [Tooltip("damage per attack")]
        public int damage;
        /// <summary>
        /// This is the number of seconds between attacks, not attacks per second, so 0.5 means two
        /// attacks each second.
        /// </summary>
        [Tooltip("Weapon can attack every x seconds")]
        public float firerate;
        [Tooltip("Weapon range in meters")]
        public float range;
    }
}
