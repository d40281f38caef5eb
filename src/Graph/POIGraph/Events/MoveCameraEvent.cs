/*
 * Event node naming an interactable, picked through the Interactable selector, as the camera's
 * target position.
 */
using NewGraph;
using UnityEngine;
using GraphTools;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class MoveCameraEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Interactable)]
        public string targetPosition;
    }
}
