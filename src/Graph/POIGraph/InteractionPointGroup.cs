/*
 * Ties one interactable object, plus any children highlighted with it, to the list of interaction
 * points the player can pick from. It also carries a localized name, a starting dialog key, an
 * optional fixed camera transform and the hover cursor.
 */
using System.Collections.Generic;
using Graph.POIGraph.Data;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph
{
	[System.Serializable]
	[Node(categories = "Expeditions")]
	public class InteractionPointGroup : INode
	{
		[ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Interactable), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)] [Tooltip("The object the player can interact with")]
		public string interactableId;

		[ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Interactable), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)] [Tooltip("Objects that are highlighted with the parent object")]
		public List<string> interactableChildren;

		[PortList] [SerializeReference] [Tooltip("The InteractionPoints of this group")]
		public List<InteractionPoint> interactionPoints;

		[Tooltip("Name of this group"), GraphLoca(GraphLocaHashType.Name)]
		public int name;

		[Tooltip("Dialog displayed when interacting with this group. This is only used to set the start value. If you want to get the current dialogText\r\nof this interactable, call POI.GetInteractableDialogText(interactable)")]
		[GraphLoca(GraphLocaHashType.Dialog)]
		public int dialogText;

		/// <summary>
		/// Initialized to default, which for a string is null, so a group has no fixed camera
		/// position unless one is selected.
		/// </summary>
		[ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Transform), GraphDisplay(DisplayType.Inspector, Editability.Unspecified, true)] [Tooltip("The object to move")]
		public string fixedCameraPosition = default;

		/// <summary>
		/// Falls back to the ExpeditionInteractable cursor when nothing else is chosen.
		/// </summary>
		[Tooltip("The cursor displayed when hovering over this interactable.")]
		public EZ2EnumPool.CursorEnum cursor = EZ2EnumPool.CursorEnum.ExpeditionInteractable;
	}
}
