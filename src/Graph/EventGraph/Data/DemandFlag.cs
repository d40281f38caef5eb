/*
 * Combinable bit flags for food and water demand; None sets no bit.
 */
using System;

namespace Graph.EventGraph.Data {
    [Flags]
    public enum DemandFlag : Int32 {
        None  = 0 ,
        Food  = 1 << 0,
        Water = 1 << 1
    }
}
