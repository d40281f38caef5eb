/*
 * Event node holding a list of ResourcePackage entries, plus the inherited next-event and
 * requirement ports.
 */
using System.Collections.Generic;
using Data;
using Graph.POIGraph.Data;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class ResourceCostEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public List<ResourcePackage> resourcePackages;
    }
}
