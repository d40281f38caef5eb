/*
 * Holds an entity's authored maximum health and a current value that is hidden from the inspector;
 * both are serialized.
 */
#region

using System;
using UnityEngine;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 125, DontExposeToUnity = false, Serialize = true)]
    public struct HealthComponent
    {
        public int maxHealth;
        [HideInInspector]
        public int currentHealth;
    }
}
