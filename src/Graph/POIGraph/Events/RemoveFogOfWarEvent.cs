/*
 * Event node with a single radius around the POI.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class RemoveFogOfWarEvent : POIEvent
    {
        /// <summary>
        /// Range only limits the inspector slider to 200–2000; the field itself still defaults to 0
        /// on a new node.
        /// </summary>
        [Tooltip("Radius for which the fog of war should be removed around the POI")]
        [Range(200, 2000)]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public float radius;
    }
}
