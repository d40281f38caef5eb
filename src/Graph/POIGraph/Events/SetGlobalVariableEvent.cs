/*
 * Event node that sets a graph variable by a value. It reuses the Mode enum of
 * GlobalVariableConsequence from the event graph, so both graphs share the same mode choices.
 */
using Graph.EventGraph.Consequences;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class SetGlobalVariableEvent : POIEvent
    {
        [Tooltip("The mode to set the variable.")]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public GlobalVariableConsequence.Mode mode;

        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [GraphVariable]
        [Tooltip("The variable to set")]
        public string targetVariable;

        /// <summary>
        /// Per the tooltip, a value of 5 sets the variable to 5 in absolute mode and increases it
        /// by 5 in relative mode.
        /// </summary>
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("The value to set the variable to (absolute mode) or increase/decrease its value (relative mode)")]
        public int value;
    }
}
