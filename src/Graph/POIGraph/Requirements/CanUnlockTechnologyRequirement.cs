/*
 * Requirement node naming one technology by integer id through StringID. Invert turns a can-unlock
 * check into a cannot-unlock check, and Cachable returns false, as in the random technology
 * variant.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Requirements
{
	[System.Serializable]
	[Node(categories = "Expeditions/Requirements")]
	public class CanUnlockTechnologyRequirement : Requirement
	{
		[Tooltip("The technology to check"), StringID(StringIDAttribute.StringIDType.Technology), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public int technologyID;

		[Tooltip("If invert is true, the requirement checks if the player can NOT unlock the technology"), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public bool invert;

		public override bool Cachable => false;
	}
}
