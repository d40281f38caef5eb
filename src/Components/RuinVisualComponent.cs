/*
 * Holds a ruin visual's parent as an int and a flag that turns off highlighting.
 */
using System;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 119, DontExposeToUnity = true, Serialize = false)]
    public struct RuinVisualComponent
    {
        public int parent;
        public bool noHighlighting;
    }
}
