/*
 * Event node carrying one integer, the resource production stage, alongside the next event and
 * requirements inherited from POIEvent.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class AddResourceProductionEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public int resourceProductionStage;
    }
}
