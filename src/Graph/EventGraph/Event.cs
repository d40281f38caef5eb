/*
 * Describes one step of an event chain as serializable data for the node graph editor. It lists
 * the text packs to choose from, the consequences for accepting, finishing, failing and declining,
 * the goals to meet, and the events that follow on success or failure. The class has no behaviour
 * of its own. Its Port and PortList fields become edges in the graph, and SerializeReference keeps
 * linked nodes as object references rather than inline copies.
 */
using System;
using System.Collections.Generic;
using Graph.EventGraph.Consequences;
using Graph.EventGraph.Data;
using Graph.EventGraph.Goals;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using UnityEngine.Serialization;
using Utils;

namespace Graph.EventGraph
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class Event : INode
    { 
        [Port]
        [SerializeReference] // Serialize a reference to the node instance
        [Tooltip("The next event after this one is finished")]
        public Event nextEvent;
        
        [Tooltip("The next event after this one is failed")]
        [SerializeReference]
        [Port]
        public Event nextFailEvent;
        
        [PortList] // Works on collections (lists and arrays)
        [Tooltip("A list of loca packs to choose from when triggering this event")]
        [SerializeReference]
        public List<LocalizationPack> locaPacks;
        
        [PortList]
        [SerializeReference]
        [Tooltip("The consequences happening when the player accepts this event")]
        public List<Consequence> initialConsequences;

        [PortList]
        [SerializeReference]
        [Tooltip("The goals the player needs to fulfill to complete this event")]
        public List<Goal> goals;

        [PortList]
        [SerializeReference]
        [Tooltip("The consequences happening when finishing this event")]
        public List<Consequence> consequences;

        [SerializeReference]
        [PortList]
        [Tooltip("The consequences happening when failing this event")]
        public List<Consequence> failConsequences;
        
        [SerializeReference]
        [Tooltip("The consequences happening when declining this event")]
        [PortList]
        public List<Consequence> declineConsequences;

        /// <summary>
        /// FormerlySerializedAs lets assets saved under the older field name load their value into
        /// this field. The default of -1 means no time limit, per the tooltip.
        /// </summary>
        [GraphDisplay(DisplayType.Path)]
        [Tooltip("The duration of this event. Infinite if set to -1. May be influenced by certain child nodes ingame.")]
        [FormerlySerializedAs("duration")]
        public float baseDuration = -1f;
        
        /// <summary>
        /// The default combines four regions with bitwise OR, so a new event may trigger in each of
        /// them until the set is narrowed.
        /// </summary>
        [GraphDisplay(DisplayType.Description)]
        [Tooltip("Where its possible to trigger this event chain")]
        public TriggerRegion triggerRegion = TriggerRegion.IntermediateArea | TriggerRegion.Sector | TriggerRegion.Zone | TriggerRegion.ZoneEntity;
    }
}
