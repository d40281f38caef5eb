/*
 * Combinable bit flags for food and water help; None sets no bit.
 */
using System;

namespace Graph.EventGraph.Data {
    [Flags]
    public enum HelpFlag : Int32 {
        None  = 0 ,
        Food  = 1 << 0,
        Water = 1 << 1,
    }
}
