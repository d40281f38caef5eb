/*
 * Event node holding a minimum camera height. Per its tooltip, any value at or below zero,
 * including the default 0, restores the default camera behaviour.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class SetCameraPositionEvent : POIEvent
    {
        [Tooltip("The minimum y position the camera should have (minimum because camera will still adapt to terrain that is higher than this y position). Set to <= 0 to reset to default camera behaviour.")]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public float minYPosition;
    }
}
