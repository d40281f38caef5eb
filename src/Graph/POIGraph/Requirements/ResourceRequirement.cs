/*
 * Requirement node listing resource packages the player must hold, where per its tooltip any one
 * amount within a package satisfies that package. It also holds a comparison type and a flag for
 * whether the requirement counts toward completing the expedition.
 */
using System;
using System.Collections.Generic;
using Data;
using Graph.POIGraph.Data;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Requirements
{
    [System.Serializable]
    [Node(categories = "Expeditions/Requirements")]
    public class ResourceRequirement : Requirement
    {
        /// <summary>
        /// This field is Obsolete and set to DisplayType.Unspecified, but Unity still serializes
        /// it, so existing data stays alongside resourcePackages.
        /// </summary>
        [Obsolete]
        [GraphDisplay(DisplayType.Unspecified, Editability.None)]
        [Tooltip("This is deprecated. Use resourcePackages instead! The resources the player has to have to fulfill this requirement. ID of this resourceAmount is always the randomID.")]
        public List<ResourceAmount> resourceAmount;

        [GraphDisplay(DisplayType.NodeView, Editability.None)]
        [Tooltip("The resources the player has to have to fulfill this requirement. The player has to have one of the ResourceAmounts in the package. ID of this resourceAmount is always the randomID.")]
        public List<ResourcePackage> resourcePackages;
        
        /// <summary>
        /// Defaults to true, so a new node counts as required unless this is unchecked.
        /// </summary>
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("Whether or not this requirement is required to complete the expedition")]
        public bool isRequired = true;
        
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("How to compare the target value")]
        public Comparer.ComparisonType comparisonType;
        
        public override bool Cachable => true;
    }
}
