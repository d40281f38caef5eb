/*
 * Requirement node that compares a graph variable against targetValue using the chosen comparison
 * type; it reports itself as cachable.
 */
using System;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Requirements
{
    [System.Serializable]
    [Node(categories = "Expeditions/Requirements")]
    public class LocalVariableRequirement : Requirement
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [GraphVariable]
        public string targetVariable;
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public int targetValue;
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public Comparer.ComparisonType comparisonType;
        
        public override bool Cachable => true;
    }
}
