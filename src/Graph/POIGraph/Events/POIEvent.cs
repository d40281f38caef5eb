/*
 * Abstract base of the event nodes. Each event links to one next event and lists requirements,
 * both stored by reference so that any subclass can fill them.
 */
using System.Collections.Generic;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    public abstract class POIEvent : INode
    {
        [Port]
        [SerializeReference]
        [Tooltip("Next event to trigger after this event")]
        public POIEvent nextEvent;
        
        [PortList]
        [SerializeReference]
        [Tooltip("Requirements needed to be fulfilled to trigger this event")]
        public List<Requirements.Requirement> requirements;

        /// <summary>
        /// This field is private and has no SerializeField attribute, so Unity does not save it
        /// with the node.
        /// </summary>
        private bool finished;
    }
}
