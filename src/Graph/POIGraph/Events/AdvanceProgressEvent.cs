/*
 * Event node with no fields of its own; only the inherited POIEvent data is serialized.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class AdvanceProgressEvent : POIEvent
    {
    }
}
