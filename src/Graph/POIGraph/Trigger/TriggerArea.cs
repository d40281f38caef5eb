/*
 * Trigger defined by a bounding box, adding an exit event to the inherited entry event.
 */
using Graph.POIGraph.Data;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Trigger
{
	[System.Serializable]
	[Node(categories = "Expeditions/Trigger")]
	public class TriggerArea : Trigger
	{
		[SerializeReference] [Port]
		[Tooltip("The event to trigger when object moved out of this area")]
		public Events.POIEvent poiExitEvent;

		/// <summary>
		/// When false, only changes between an empty area and an occupied one fire, so a second
		/// explorer entering raises nothing.
		/// </summary>
		[GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)] [Tooltip("Whether or not the area is always triggered when an explorer either leaves or enters the area. Otherwise the area is only triggered when either completely empty or when the first explorer enters.")]
		public bool alwaysTrigger;

		[Tooltip("The bounds of this trigger area"), BoundingBoxHandle] [GraphDisplay(DisplayType.Unspecified, Editability.Unspecified, false)]
		public Graph.POIGraph.Data.Bounds bounds;
	}
}
