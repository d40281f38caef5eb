/*
 * Describes one expedition as a graph node. It holds the interactable groups, trigger areas, start
 * and exit event lists, vehicle placements, items and loot pools, plus integer localization keys
 * for its title and texts. Each list marked SerializeReference keeps the concrete subclass of
 * every element, so a POIEvent list can hold different event subclasses side by side. The four
 * fields hidden from the inspector describe the expedition as a whole rather than one authored
 * node.
 */
using System;
using System.Collections.Generic;
using Graph.POIGraph.Data;
using Graph.POIGraph.Events;
using Graph.POIGraph.Trigger;
using GraphTools;
using NewGraph;
using UnityEngine;
using Transform = Graph.POIGraph.Data.Transform;

namespace Graph.POIGraph
{
	[System.Serializable]
	[Node(categories = "Expeditions")]
	public class EventContainer : INode
	{
		[Tooltip("The id of this story"), HideInInspector]
		public int id;

		[Tooltip("the id of the icon that should be used"), StringID(StringIDAttribute.StringIDType.Icon), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public int iconId;

		//POI-Interactions
		[Tooltip("List of all possible interaction point groups of this POI"), PortList] [SerializeReference]
		public List<InteractionPointGroup> interactionPointGroups;

		//Areas that trigger specific events
		[Tooltip("List of areas that trigger specific events"), PortList] [SerializeReference]
		public List<TriggerArea> triggerAreas;

		//All events triggered when starting the expedition
		[PortList] [SerializeReference] [Tooltip("List of all events triggered when starting the POI")]
		public List<POIEvent> initialEvents;

		[Tooltip("List of all events triggered when exiting the POI"), SerializeReference, PortList]
		public List<POIEvent> exitEvents;

		[Tooltip("All possible locations of the explorer vehicle."), SerializeReference, PortList]
		public List<VehicleLocation> possibleVehicleLocations;

		[SerializeReference, PortList] [Tooltip("All items of this expedition")]
		public List<Item> items;

		/// <summary>
		/// The selected object is stored as a string, not as a Unity object reference.
		/// </summary>
		[ObjectSelection] [Tooltip("Used to verify that the Explorer is at a position where the interactable can be reached at the start of the expedition"), GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)]
		public string explorerLocationVerificationInteractable;

		/// <summary>
		/// Title, intro and outro are ints rather than strings: each holds a localization key, and
		/// GraphLoca tags which kind of text it is.
		/// </summary>
		[Tooltip("The title of this story"), GraphLoca(GraphLocaHashType.Title)]
		public int title;

		[Tooltip("The intro text of this event container"), GraphLoca(GraphLocaHashType.Dialog)]
		public int introText;

		[Tooltip("The outro text of this event container"), GraphLoca(GraphLocaHashType.Dialog)]
		public int outroText;

		/// <summary>
		/// Both randomLoot fields carry Obsolete, so any code that still reads or writes them
		/// raises a compiler warning.
		/// </summary>
		[Tooltip("The amount of visible random loot")]
		[Obsolete("Use amount of randomLootPools instead")]
		[GraphDisplay(DisplayType.Hide, Editability.Unspecified, true)]
		public int randomLootAmount;
		
		[Obsolete("Use randomLootPools instead")]
		[GraphDisplay(DisplayType.Hide, Editability.Unspecified, true)]
		[Tooltip("All possible random loot interactables")]
		public List<InteractablePackage> randomLoot;

		[Tooltip("Pools to pick random loot from")]
		public List<LootPool> randomLootPools;

		/// <summary>
		/// This and the next three fields are hidden from the inspector. They hold the progress
		/// interaction count, required resources, technology ids and tech points for the whole
		/// expedition.
		/// </summary>
		[Tooltip("The total count of interactions the advance the progress")] [HideInInspector]
		public int totalProgressInteractions;

		[Tooltip("All resources required to complete every event in this expedition")] [HideInInspector]
		public List<ResourcePackage> allRequiredResources;

		[Tooltip("All technologies unlockable by this expedition")] [HideInInspector]
		public List<int> unlockableTechnologies;

		[Tooltip("The total number of available techPoints in this expedition")] [HideInInspector]
		public int availableTechPoints;

		/// <summary>
		/// Defaults to true, so a newly created container counts as auto-solvable until the flag is
		/// cleared.
		/// </summary>
		[GraphDisplay(DisplayType.BothViews, Editability.Unspecified, true)] [Tooltip("Whether or not this expedition is solvable by auto solve")]
		public bool autoSolvable = true;
	}
}
