/*
 * Catastrophe bit flags; each value takes one bit, so several combine with OR.
 */
using System;

namespace Graph.EventGraph.Data {
    [Flags]
    public enum CatastropheFlag : Int32 {
        None = 0,
        Drought = 1 << 0,
        UNUSED = 1 << 1,
        Sanded = 1 << 2,
        Sandstorm = 1 << 3,
        RadiationStorm = 1 << 4,
        Sickness = 1 << 5,
        Happiness = 1 << 6
    }
}
