/*
 * Requirement node that checks whether a random technology of the chosen type can be unlocked,
 * with invert flipping the outcome; Cachable returns false for this node.
 */
using Graph.POIGraph.Events;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Requirements
{
	[System.Serializable]
	[Node(categories = "Expeditions/Requirements")]
	public class CanUnlockRandomTechnologyRequirement : Requirement
	{
		[Tooltip("The technology type to check for."), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public RandomTechnologyRewardEvent.RandomTechnologyType technologyType;

		[Tooltip("If invert = true the requirement is not fulfilled if a random technology can be unlocked."), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public bool invert;

		public override bool Cachable => false;
	}
}
