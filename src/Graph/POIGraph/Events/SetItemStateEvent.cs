/*
 * Event node pairing an item ID, chosen through the graph variable selector, with the ItemState it
 * should take.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class SetItemStateEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [GraphVariable]
        public string itemId;

        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public Graph.POIGraph.Data.ItemState newState;
    }
}
