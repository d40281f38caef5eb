/*
 * Describes an object moving along a list of graph transforms. It records the current node index,
 * direction, linear and rotation speed, whether it stops at nodes or loops, trigger index ranges
 * and child transforms keyed by int.
 */
using System;
using System.Collections.Generic;
using Graph.POIGraph.Data;
using Graph.POIGraph.Trigger;
using Transform = Graph.POIGraph.Data.Transform;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 115, DontExposeToUnity = true, Serialize = true)]
    public struct MovingPOIInteractableComponent
    {
        public List<Transform> path;
        public int currentNodeIndex;
        public float speed;
        public float rotationSpeed;
        public bool movingForward;
        
        public bool stopAtNode;
        public bool loop;
        
        public List<TriggerIndexRange> triggerIndexRanges;
        
        /// <summary>
        /// Unity's serializer does not handle Dictionary, so this map is not saved by it.
        /// </summary>
        public Dictionary<int, Transform> childObjects;
    }
}
