/*
 * Holds a ruin set id for an entity. It is declared for two worlds with different order values.
 */
using System;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 104, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 122, DontExposeToUnity = true, Serialize = true)]
    public struct RuinSetComponent
    {
        public int ruinSetId;
    }
}
