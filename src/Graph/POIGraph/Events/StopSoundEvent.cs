/*
 * POI event naming an interactable whose sound stops, with an optional SFX ID that narrows it to
 * one sound.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class StopSoundEvent : POIEvent
    {
        [GraphDisplay(DisplayType.Path)]
        [GraphTools.ObjectSelection]
        [Tooltip("The interactable of which the sound should stop")]
        public string interactable;
        
        [StringID(StringIDAttribute.StringIDType.SFX, true)]
        [GraphDisplay(DisplayType.Path)]
        [Tooltip("Optional. Specific sound to stop")]
        public int soundToStop;
    }
}
