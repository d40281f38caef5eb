/*
 * Holds the list of child ints that belong to a ruin visual parent.
 */
using System;
using System.Collections.Generic;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 107, DontExposeToUnity = true, Serialize = true)]
    public struct RuinVisualParentComponent
    {
        public List<int> children;
    }
}
