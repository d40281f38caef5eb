/*
 * Event node that drives an NPC entity, along with optional child entities, over a list of path
 * transforms at a set speed and rotation speed. A graph variable can choose the direction, and
 * stopAtNode and loop shape the behaviour at path nodes and at the end of the path. The MoveOnPath
 * attribute on path receives the names of the object, child, speed and rotation fields. Because it
 * uses nameof, renaming those fields keeps that link intact.
 */
using System.Collections.Generic;
using GraphTools;
using NewGraph;
using UnityEngine;
using UnityEngine.Serialization;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class MoveObjectActiveEvent : POIEvent
    {
        /// <summary>
        /// Per the tooltip, a value of 0 means backwards and 1 means forward, and an empty variable
        /// name means the object always moves forward.
        /// </summary>
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [GraphVariable(showClearButton = true)]
        [Tooltip("This variable defines if the object moves forward or backwards on the path. (0 = backwards; 1 = forward)\nIf this is empty the object will always move forward")]
        public string movingForwardVariable;
        
        [Tooltip("Whether the movement stops at the next node or not")]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public bool stopAtNode;
        
        [Tooltip("Whether the movement stops at the last node or continues to first")]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]    
        public bool loop;
        
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Entity_NPC)]
        [Tooltip("The object to move")]
        public string movingObject;

        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Entity_NPC)]
        [Tooltip("The objects to move as child of the main object")]
        public List<string> movingChildObjects;

        /// <summary>
        /// Defaults to 1 and rotationSpeed to 10; both appear only in the node view.
        /// </summary>
        [Tooltip("The speed in which the object should follow the path")]
        [GraphDisplay(DisplayType.NodeView, Editability.None)]
        public float speed = 1f;

        [Tooltip("The speed in which the object should rotate")]
        [GraphDisplay(DisplayType.NodeView, Editability.None)]
        public float rotationSpeed = 10f;
        
        [Tooltip("The path the object follows")]
        [GraphDisplay(DisplayType.Hide, Editability.None, false)]
        [MoveOnPath(GraphAttributeUtils.VisualizeTypeEnum.Object, nameof(movingObject), nameof(movingChildObjects), nameof(speed), nameof(rotationSpeed))]
        public List<Graph.POIGraph.Data.Transform> path;
        
        /// <summary>
        /// SerializeReference stores each entry by reference, so the list can hold subclasses of
        /// TriggerIndexRange and null entries.
        /// </summary>
        [PortList]
        [SerializeReference]
        public List<Graph.POIGraph.Trigger.TriggerIndexRange> triggerIndexRanges;
    }
}
