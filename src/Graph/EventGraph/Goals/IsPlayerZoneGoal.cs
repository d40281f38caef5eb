/*
 * Plain Goal that selects a zone, either as the one the event is triggered in or by an explicit
 * ID.
 */
using System;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using Utils;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class IsPlayerZoneGoal : Goal
    {
        /// <summary>
        /// When this is true, targetZoneId below is ignored, per its tooltip.
        /// </summary>
        [Tooltip("Only used when triggered as ZoneEvent. If true, the current zone this Event is triggered in is checked.")]
        [GraphDisplay(DisplayType.Path)]
        public bool checkCurrentZone;
        [Tooltip("The zone to check for. Ignored when checkCurrentZone = true.")]
        [GraphDisplay(DisplayType.Path)]
        public int targetZoneId;
    }
}
