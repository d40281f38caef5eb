/*
 * Plain Goal rather than an amount goal, so it has no Target or comparison. It holds zone criteria
 * as pairs of a check flag and the value that flag governs (soil type, slot resource, scrap,
 * trees), plus a loca key naming the goal.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class GetSpecificZoneGoal : Goal
    {
        [GraphDisplay(DisplayType.Path)]
        public bool checkSoilType;

        [GraphDisplay(DisplayType.Path)]
        public EZ2EnumPool.SoilType soilType;

        [GraphDisplay(DisplayType.Path)]
        public bool checkResourceSlots;
        
        [GraphDisplay(DisplayType.Path)]
        [StringID(StringIDAttribute.StringIDType.Resource)]
        public int slotResource;
        
        [GraphDisplay(DisplayType.Path)]
        public bool checkScrap;

        /// <summary>
        /// Paired with checkScrap; it holds an expected presence, not an amount.
        /// </summary>
        [GraphDisplay(DisplayType.Path)]
        public bool hasScrap;
        
        [GraphDisplay(DisplayType.Path)]
        public bool checkTrees;

        [GraphDisplay(DisplayType.Path)]
        public bool hasTrees;
        
        [GraphDisplay(DisplayType.Path)]
        [GraphLoca(GraphLocaHashType.Name)]
        public int locaKey;
    }
}
