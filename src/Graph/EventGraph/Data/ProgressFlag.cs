/*
 * Combinable bit flags for research and housing progress; None sets no bit.
 */
using System;

namespace Graph.EventGraph.Data {
    [Flags]
    public enum ProgressFlag : Int32 {
        None = 0,
        Research = 1 << 0,
        Housing = 1 << 1
    }
}
