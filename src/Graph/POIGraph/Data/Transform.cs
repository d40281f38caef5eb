/*
 * Serializable position and Euler rotation, separate from UnityEngine.Transform, which can be
 * captured from a live Unity transform.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Data
{
    [System.Serializable]
    public struct Transform
    {
        [Tooltip("The position set")]
        public Vector3 position;
        [Tooltip("The rotation set")]
        public Vector3 rotation;

        public Transform(Vector3 position, Vector3 rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }
        
        /// <summary>
        /// Copies the world position and converts the quaternion rotation to Euler angles in
        /// degrees.
        /// </summary>
        public Transform(UnityEngine.Transform unityTransform)
        {
            position = unityTransform.position;
            rotation = unityTransform.rotation.eulerAngles;
        }
    }
}
