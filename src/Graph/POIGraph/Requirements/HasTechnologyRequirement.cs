/*
 * Requirement node that tests one technology, chosen by int ID, with an invert flag that flips the
 * outcome.
 */
using Graph.POIGraph;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Requirements
{
    [System.Serializable]
    [Node(categories = "Expeditions/Requirements")]
    public class HasTechnologyRequirement : Requirement
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [StringID(StringIDAttribute.StringIDType.Technology)]
        [Tooltip("The technology that should still be locked to fulfill this requirement.")]
        public int technologyID;
        
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("If invert is true the requirement is not fulfilled if the tech is unlocked.")]
        public bool invert;
        
        /// <summary>
        /// This requirement reports false here, while the local variable, or and resource
        /// requirements all report true.
        /// </summary>
        public override bool Cachable => false;
    }
}
