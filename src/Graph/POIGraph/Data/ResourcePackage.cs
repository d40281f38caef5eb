/*
 * Serializable wrapper around a list of resource amounts.
 */
using System.Collections.Generic;
using Data;
using UnityEngine;

namespace Graph.POIGraph.Data
{
    [System.Serializable]
    public class ResourcePackage
    {
        public List<ResourceAmount> resources;
    }
}
