/*
 * Integer goal relating a single reference building type to a list of surrounding types. Target
 * returns amount for IntGoal's comparison.
 */
using System;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using Utils;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class BuildingAmountNearBuildingGoal : IntGoal
    {
        /// <summary>
        /// A single building type ID, unlike the list of surrounding types below.
        /// </summary>
        [GraphDisplay(DisplayType.Path)]
        [StringID(StringIDAttribute.StringIDType.Building)]
        public int referenceBuildingType;
        
        [GraphDisplay(DisplayType.Path)]
        [StringID(StringIDAttribute.StringIDType.Building)]
        public int[] surroundingBuildingTypes;
        
        [GraphDisplay(DisplayType.Path)]
        public int amount;
        
        /// <summary>
        /// Loca name that can label the surrounding types as one group.
        /// </summary>
        [GraphDisplay(DisplayType.Path)]
        [GraphLoca(GraphLocaHashType.Name)]
        public int optionalSurroundingBuildingGroupLocaName;
        
        public override int Target => amount;
    }
}
