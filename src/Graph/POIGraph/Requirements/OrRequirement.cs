/*
 * Requirement node grouping child requirements stored by reference. Per its tooltip, fulfilling
 * any one of them is enough. It reports itself as cachable.
 */
using System.Collections.Generic;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Requirements
{
    [System.Serializable]
    [Node(categories = "Expeditions/Requirements")]
    public class OrRequirement : Requirement
    {
        [PortList]
        [SerializeReference]
        [Tooltip("One requirement needs to be fulfilled for this requirement to be fulfilled")]
        public List<Requirement> orRequirements;
        
        public override bool Cachable => true;
    }
}
