/*
 * Requirement node about whether an explorer stands on the selected object; hasToBeOn picks on
 * versus off, and Cachable is false.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Requirements
{
	[System.Serializable]
	[Node(categories = "Expeditions/Requirements")]
	public class ExplorerOnObjectRequirement : Requirement
	{
		[GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)] public bool hasToBeOn;
		[ObjectSelection] [GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public string targetObject;

		public override bool Cachable => false;
	}
}
