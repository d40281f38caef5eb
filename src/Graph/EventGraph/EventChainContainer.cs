/*
 * Holds the settings and entry point for one event chain: its id, flags, when it may trigger,
 * repetition limits and cooldown, and the character shown in its dialogs. A list of goals acts as
 * a filter deciding when the chain may start. The chain itself begins at firstEvent and continues
 * through each Event's nextEvent and nextFailEvent links. Like the event nodes, it is pure
 * serializable data edited in the graph.
 */
using System;
using System.Collections.Generic;
using Graph.EventGraph.Data;
using Graph.EventGraph.Goals;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using Utils;

namespace Graph.EventGraph
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class EventChainContainer : INode
    {
        /// <summary>
        /// HideInInspector keeps this out of the inspector, so it is not edited by hand there.
        /// </summary>
        [HideInInspector]
        [Tooltip("The id of this event chain")]
        public int id;
        
        /// <summary>
        /// Per the tooltip, this is filled from eventFlagData during export, so the two are meant
        /// to agree.
        /// </summary>
        [GraphDisplay(DisplayType.Checklist)]
        [Tooltip("The flags set for this event chain. Set during export corresponding to eventFlagData content")]
        public EventFlag flags;
        
        [GraphDisplay(DisplayType.Path)]
        [Tooltip("When is it possible to trigger this event chain")]
        public TriggerTime triggerTime;
        
        [GraphDisplay(DisplayType.Path)]
        [Tooltip("Whether this EventChain is allowed only once at a time")]
        public bool unique;
        
        [GraphDisplay(DisplayType.Path)]
        [Tooltip("Whether this EventChain is allowed only once per session")]
        public bool oneShot;
        
        [Tooltip("Cooldown of this event chain")]
        [GraphDisplay(DisplayType.Path)]
        public int cooldown;
        
        [GraphDisplay(DisplayType.Path)]
        [Tooltip("The character shown during dialogs of this event chain")]
        [StringID(StringIDAttribute.StringIDType.Character)]
        public int character;

        [Port]
        [SerializeReference]
        [Tooltip("The first event of the chain")]
        public Event firstEvent;

        [PortList] // Works on collections (lists and arrays)
        [SerializeReference]
        [Tooltip("A list of targets that act as a filter to determine when the EventChain can be triggered")]
        public List<Goal> filter;
        
        [PortList]
        [SerializeReference]
        [Tooltip("The flags set for this event chain including the corresponding data")]
        public List<EventFlagData> eventFlagData;
        
        [GraphDisplay(DisplayType.Path)]
        [Tooltip("Enable UI highlighting for this EventChain")]
        public bool enableUIHighlighting;
    }
}
