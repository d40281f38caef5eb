/*
 * POI event describing a floating UI element placed in the world relative to an interactable
 * object named by string. A list of requirements governs whether the element can be interacted
 * with, and a list of POI events runs when it is. A tooltip loca key and an icon ID set what the
 * player sees. It is data only; the requirements and custom events are linked nodes held by
 * reference.
 */
using System;
using System.Collections.Generic;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using UnityEngine.Serialization;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class ShowFloatingUIEvent : POIEvent
    {
        [PortList]
        [Tooltip("List of requirements that define if the ui is interactable or not.")]
        [SerializeReference]
        public List<Requirements.Requirement> interactableRequirements;
        
        [PortList]
        [SerializeReference]
        [Tooltip("Custom events to execute when the floating ui is interacted with.")]
        public List<POIEvent> customEvents;
        
        [GraphDisplay(DisplayType.Path)]
        [GraphTools.ObjectSelection]
        [Tooltip("The interactable object used as a reference to position the ui in the world.")]
        public string objectReference;
        
        [Tooltip("Text displayed to the player when hovering over the ui.")]
        [GraphDisplay(DisplayType.Text)]
        [GraphLoca(GraphLocaHashType.Button)]
        public int tooltipLoca;

        [StringID(StringIDAttribute.StringIDType.Icon)]
        [GraphDisplay(DisplayType.Text)]
        [Tooltip("The icon to display on the ui.")]
        public int buttonIcon;
    }
}
