/*
 * Serializable box given by a center and a size. Inside this namespace the name Bounds resolves to
 * this struct rather than UnityEngine.Bounds.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Data
{
    [System.Serializable]
    public struct Bounds
    {
        [Tooltip("The center of the area defining bounds")]
        public Vector3 center;
        [Tooltip("The size of the area defining bounds")]
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }
    }
}
