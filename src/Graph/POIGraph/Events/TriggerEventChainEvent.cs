/*
 * POI event naming an event chain by its Event string ID, together with the regions where it
 * should be triggered. It reuses the EventGraph TriggerRegion type.
 */
using Graph.EventGraph.Data;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class TriggerEventChainEvent : POIEvent
    {
        [GraphDisplay(DisplayType.Path)]
        [StringID(StringIDAttribute.StringIDType.Event)]
        [Tooltip("The event chain to trigger")]
        public int eventChain;
        
        /// <summary>
        /// Unlike Event.triggerRegion, this field has no default, so it starts at the enum's zero
        /// value.
        /// </summary>
        [Tooltip("Where to trigger the eventChain")]
        [GraphDisplay(DisplayType.Description)]
        public TriggerRegion triggerRegion;
    }
}
