/*
 * Groups child requirements under one node; Cachable returns true here, unlike the technology and
 * explorer position requirements.
 */
using System.Collections.Generic;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Requirements
{
	[System.Serializable]
	[Node(categories = "Expeditions/Requirements")]
	public class AndRequirement : Requirement
	{
		[PortList] [SerializeReference] [Tooltip("Requirements needed to be fulfilled for this goal to be fulfilled")]
		public List<Requirement> andRequirements;

		public override bool Cachable => true;
	}
}
