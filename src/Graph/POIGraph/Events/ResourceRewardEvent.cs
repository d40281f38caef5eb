/*
 * Event node holding a list of ResourceAmount entries; unlike the cost node, it uses plain amounts
 * rather than packages.
 */
using System.Collections.Generic;
using Data;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class ResourceRewardEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public List<ResourceAmount> resourceAmount;
    }
}
