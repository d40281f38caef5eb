/*
 * Event node holding a list of candidate events, each stored by reference, and a flag that limits
 * the pick to fulfilled ones.
 */
using GraphTools;
using NewGraph;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class RandomEvent : POIEvent
    {
        [PortList]
        [SerializeReference]
        [Tooltip("The events to pick from")]
        public List<POIEvent> eventsToPickFrom;
        
        /// <summary>
        /// FormerlySerializedAs loads values saved under the old name triggerOnlyPossible into this
        /// field.
        /// </summary>
        [FormerlySerializedAs("triggerOnlyPossible")]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("If set, only events with fulfilled requirements will be picked")] 
        public bool onlyPickFulfilled;
    }
}
