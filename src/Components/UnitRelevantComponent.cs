/*
 * Holds a hidden parent int for an entity. It is declared for all four worlds with serialization
 * on in each.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 30, DontExposeToUnity = false, Serialize = true)]
    [Generator.EZComponent(world:  "EZInterWorld", order: 30, DontExposeToUnity = false, Serialize = true)]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 30, DontExposeToUnity = false, Serialize = true)]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 30, DontExposeToUnity = false, Serialize = true)]
    public struct UnitRelevantComponent
    {
        /// <summary>
        /// HideInInspector only hides this field from the inspector, so Unity still serializes it.
        /// </summary>
        [HideInInspector]
        public int parent;
    }
}
