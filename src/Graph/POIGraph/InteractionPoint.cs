/*
 * A single interaction inside a group. It holds one event fired through its port and two
 * requirement lists, one gating the interaction and one gating visibility. It also holds
 * localization keys for the button, success and failure text, plus flags that decide how unmet
 * requirements or a finished interaction change what the player sees.
 */
using System;
using System.Collections.Generic;
using Graph.POIGraph.Data;
using Graph.POIGraph.Events;
using Graph.POIGraph.Requirements;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph
{
	[System.Serializable]
	[Node(categories = "Expeditions")]
	public class InteractionPoint : INode
	{
		[GraphDisplay(DisplayType.Inspector, Editability.Unspecified, true)] [Tooltip("Unique ID of this InteractionPoint. Used to identify this interaction point on runtime after deserialization.")]
		public string id;
		
		[Port]
		[SerializeReference]
		[Tooltip("The event triggered by this interaction point")]
		public POIEvent poiEvent;
		
		[Tooltip("In which cases the interaction point is not visible or interactable")]
		public VisibilityType visibilityType;
		
		[Tooltip("Whether or not the interaction can only be done once")]
		public bool singleInteraction;
		
		[Tooltip("Requirements needed to be fulfilled to trigger this event"), PortList, SerializeReference]
		public List<Requirement> requirements;

		[Tooltip("Requirements needed to be fulfilled for this interaction point to be visible. Ignored when empty."), PortList, SerializeReference]
		public List<Requirement> visualRequirements;

		[Tooltip("Text displayed to the player when interacting with this point"), GraphLoca(GraphLocaHashType.Button)]
		public int buttonText;

		[StringID(StringIDAttribute.StringIDType.Icon), GraphDisplay(DisplayType.Inspector, Editability.Unspecified, true)]
		public int buttonIcon;

		[Tooltip("Text displayed when interaction was successful"), GraphLoca(GraphLocaHashType.Dialog)]
		public int successMessage;

		[Tooltip("Text displayed when not all requirements were met "), GraphLoca(GraphLocaHashType.Dialog)]
		public int failMessage;

		/// <summary>
		/// Flags, so values combine bitwise: 1 | 8 = 9 hides the point while requirements are
		/// unmet, and leaves it visible but not interactable once finished. AlwaysVisible is 0,
		/// meaning no flag is set.
		/// </summary>
		[Flags]
		public enum VisibilityType
		{
			AlwaysVisible = 0,
			NotVisibleWhenRequirementsNotFulfilled = 1,
			NotInteractableWhenRequirementsNotFulfilled = 2,
			NotVisibleWhenFinished = 4,
			NotInteractableWhenFinished = 8,
		}
	}
}
