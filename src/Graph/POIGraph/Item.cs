/*
 * An expedition item node with a string id, an icon id, integer localization keys for its name and
 * description, and an optional linked interactable given by its string id.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph
{
	[System.Serializable]
	[Node(categories = "Expeditions")]
	public class Item : INode
	{
		[GraphVariable][GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)] [Tooltip("The id of this item. Must be unique to this expedition.")]
		public string id;

		[StringID(StringIDAttribute.StringIDType.Icon)] [Tooltip("The icon of this item")]
		public int icon;

		[Tooltip("The loca key of the name of this item"), GraphLoca(GraphLocaHashType.Name)][GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public int name;

		[Tooltip("The loca key of the description of this item"), GraphLoca(GraphLocaHashType.Description)][GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public int description;

		/// <summary>
		/// May be left empty when the item has no matching interactable.
		/// </summary>
		[Tooltip("The optional corresponding interactable to that item")][ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Interactable)][GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public string interactable;
	}
}
