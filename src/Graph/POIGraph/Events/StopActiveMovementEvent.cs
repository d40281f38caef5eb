/*
 * POI event that names the object whose movement stops, using a string picked through the object
 * selection attribute.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class StopActiveMovementEvent : POIEvent
    {
        [GraphDisplay(DisplayType.Path)]
        [GraphTools.ObjectSelection]
        [Tooltip("The object to stop moving")]
        public string movingObject;
    }
}
