/*
 * Event node that moves an NPC entity to a target transform, edited with a handle bound to
 * movingObject by name. It also stores a start position, a start rotation and a retractable flag.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class MoveObjectEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Entity_NPC)]
        public string movingObject;
        
        [Tooltip("The target transform for this object")]
        [GraphDisplay(DisplayType.Hide, Editability.None, false)]
        [TransformHandle(GraphAttributeUtils.HandleTypeEnum.Simple, GraphAttributeUtils.VisualizeTypeEnum.Object, nameof(movingObject))]
        public Graph.POIGraph.Data.Transform targetTransform;
        
        /// <summary>
        /// This field has no GraphDisplay attribute, unlike its neighbours, but Unity still
        /// serializes it because it is public.
        /// </summary>
        public bool retractable;
        
        [GraphDisplay(DisplayType.Unspecified, Editability.None)]
        public Vector3 startPosition;
        
        /// <summary>
        /// A default Quaternion is all zeros, not identity, until a rotation is assigned.
        /// </summary>
        [GraphDisplay(DisplayType.Unspecified, Editability.None)]
        public Quaternion startRotation;
    }
}
