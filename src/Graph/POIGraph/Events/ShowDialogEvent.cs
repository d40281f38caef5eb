/*
 * Event node holding one dialog localization key as an int, tagged with the Dialog hash type.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class ShowDialogEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [GraphLoca(GraphLocaHashType.Dialog)]
        public int dialog;
    }
}
