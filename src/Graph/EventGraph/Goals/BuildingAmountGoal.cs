/*
 * Integer goal over a set of building types, where Target returns amount. IntGoal compares that
 * target with a current value using the chosen comparison type.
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
    public class BuildingAmountGoal : IntGoal
    {
        /// <summary>
        /// Several building type IDs may be listed, and the loca name below can label them as one
        /// group.
        /// </summary>
        [GraphDisplay(DisplayType.Path)]
        [StringID(StringIDAttribute.StringIDType.Building)]
        public int[] buildingTypes;
        
        [GraphDisplay(DisplayType.Path)]
        public int amount;
        
        [GraphDisplay(DisplayType.Path)]
        [GraphLoca(GraphLocaHashType.Name)]
        public int optionalBuildingGroupLocaName;
        
        public override int Target => amount;
    }
}
