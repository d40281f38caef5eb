/*
 * Event node describing a terrain connection between two local-space points, with a flag that
 * limits it to one direction.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class ConnectTerrainEvent : POIEvent
    {
        /// <summary>
        /// Both endpoints are Vector3 values that default to the origin, so a new node connects
        /// (0,0,0) to (0,0,0) until they are edited.
        /// </summary>
        [GraphDisplay(DisplayType.Unspecified, Editability.None)]
        [Tooltip("Start position of the connection")]
        public Vector3 localStart;
        
        [GraphDisplay(DisplayType.Unspecified, Editability.None)]
        [Tooltip("End position of the connection")]
        public Vector3 localEnd;
        
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("If true, the connection can only be used from start to end but not from end to start. Useful for i.e. roads where vehicles should stay on their lane. Also useful for traps/holes/etc. that should not be climbable.")]
        public bool oneWay;
    }
}
