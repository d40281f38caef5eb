/*
 * Links an entity to its parent through a single int. It is declared for all four worlds with
 * order 31 and is serialized in each.
 */
using System;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 31, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 31, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 31, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 31, DontExposeToUnity = true, Serialize = true)]
    public struct ParentComponent
    {
        /// <summary>
        /// This is a plain int, so nothing in this struct updates it if the parent entity changes.
        /// </summary>
        public int parentEntity;
    }
}
