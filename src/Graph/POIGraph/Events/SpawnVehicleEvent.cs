/*
 * POI event naming one vehicle to spawn by its entity definition ID, which is picked from the
 * EntityDefinition ID list in the graph.
 */
using System.Diagnostics.CodeAnalysis;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class SpawnVehicleEvent : POIEvent
    {
        [StringID(StringIDAttribute.StringIDType.EntityDefinition)]
        [GraphDisplay(DisplayType.Path)]
        [Tooltip("The vehicle to spawn")]
        public int vehicleToSpawn;
    }
}
