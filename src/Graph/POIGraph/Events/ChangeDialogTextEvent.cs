/*
 * Event node naming an interactable by string ID and the new dialog text to show for it.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class ChangeDialogTextEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [ObjectSelection]
        [Tooltip("The object to add")]
        public string targetInteractable;

        /// <summary>
        /// Stored as an int rather than a string; GraphLoca with the Dialog hash type ties this
        /// value to dialog localization.
        /// </summary>
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("The loca key to change the text to")]
        [GraphLoca(GraphLocaHashType.Dialog)]
        public int newDialogText;
    }
}
