/*
 * Bit flags naming event kinds; each is a distinct power of two, so values combine.
 */
using System;

namespace Graph.EventGraph.Data {
    [Flags]
    public enum EventFlag : Int32 {
        None = 0,
        Help = 1 << 0,
        Catastrophe = 1 << 1,
        Demand = 1 << 2,
        Progress = 1 << 3,
        PositiveEvent = 1 << 4
    }
}
