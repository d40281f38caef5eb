/*
 * Requirement node comparing a named graph variable with an integer target using one of the six
 * Comparer.ComparisonType operators. Because the target is an int, it fits Comparer's exact int
 * overload rather than the tolerance-based float one.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Requirements
{
	[System.Serializable]
	[Node(categories = "Expeditions/Requirements")]
	public class GlobalVariableRequirement : Requirement
	{
		[GraphVariable, GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)] 
		public string targetVariable;
		[GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public int targetValue;

		[GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)] 
		public Comparer.ComparisonType comparisonType;

		public override bool Cachable => true;
	}
}
