/*
 * Serializable loot data. A LootPool holds an int randomLootAmount and a list of packages. Each
 * InteractablePackage names interactable objects by string, along with a local variable and the
 * value to set it to when that package is picked.
 */
using System;
using System.Collections.Generic;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Data
{
    [System.Serializable]
    public class InteractablePackage
    {
        [GraphVariable(false, showClearButton = true)]
        [Tooltip("The local variable to set when this package is picked")]
        public string targetVariable;
        [Tooltip("The value to set the local variable to when this package is picked")]
        public int targetValue;
        [ObjectSelection]
        public List<string> interactables;
    }
    
    [System.Serializable]
    public class LootPool
    {
        public int randomLootAmount;
        public List<InteractablePackage> interactablePackages;
    }
}
