/*
 * Combinable bit flags for rain and happiness events; None sets no bit.
 */
using System;

namespace Graph.EventGraph.Data {
    [Flags]
    public enum PositiveEventFlag : Int32 {
        None = 0,
        Rain = 1 << 0,
        Happiness = 1 << 1
    }
}
