/*
 * Trigger defined by a range of path indices instead of bounds; nothing here checks that start is
 * not greater than end.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Trigger
{
	[System.Serializable]
	[Node(categories = "Expeditions/Trigger")]
	public class TriggerIndexRange : Trigger
	{
		[Tooltip("The start index of this area corresponding to the path"), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public int start;
		[Tooltip("The end index of this area corresponding to the path"), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public int end;
	}
}
