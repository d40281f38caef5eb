/*
 * Holds a trade route id and the index of the current waypoint on it.
 */
#region

using System;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 123, DontExposeToUnity = true)]
    public struct TradeRouteComponent
    {
        public int tradeRouteID;
        public int currentWaypoint;
    }
}
