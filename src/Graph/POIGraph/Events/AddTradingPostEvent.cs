/*
 * Event node holding a trader ID, an int chosen through the Trader StringID selector, plus the
 * inherited next-event and requirement ports.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class AddTradingPostEvent : POIEvent
    {
        [StringID(StringIDAttribute.StringIDType.Trader)]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public int traderID;
    }
}
