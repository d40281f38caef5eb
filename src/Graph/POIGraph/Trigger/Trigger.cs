/*
 * Abstract base for trigger nodes, giving TriggerArea and TriggerIndexRange their shared entry
 * event port.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Trigger
{
	[System.Serializable]
	public abstract class Trigger : INode
	{
		[Port]
		[SerializeReference]
		[Tooltip("The event to trigger when object finished moving in this area")]
		public Events.POIEvent poiEvent;
	}
}
