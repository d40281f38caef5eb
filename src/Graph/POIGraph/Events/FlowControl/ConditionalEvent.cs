/*
 * Branching node of the POI graph: ConditionalEvent links one POI event for a true condition and
 * one for a false condition. FlowControlEvent is the empty abstract base that marks flow-control
 * nodes.
 */
using System;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events.FlowControl
{
    [System.Serializable]
    [Node(categories = "Expeditions/FlowControl")]
    public class ConditionalEvent : FlowControlEvent
    {
        [Tooltip("The event when the condition is true")]
        [Port]
        [SerializeReference]
        public POIEvent ifEvent;

        [Port]
        [Tooltip("The event when the condition is false")]
        [SerializeReference]
        public POIEvent elseEvent;
    }
    
    [System.Serializable]
    public abstract class FlowControlEvent : POIEvent
    {
    }
}
