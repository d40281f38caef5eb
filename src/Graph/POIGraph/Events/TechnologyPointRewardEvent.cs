/*
 * POI event carrying one integer, changeAmount. Nothing restricts its sign, so it can be negative.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class TechnologyPointRewardEvent : POIEvent
    {
        [GraphDisplay(DisplayType.Path)]
        public int changeAmount;
    }
}
