/*
 * Event node that sets a graph variable to targetValue or, when increase is set, adds targetValue
 * to it.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class SetLocalVariableEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [GraphVariable]
        [Tooltip("The variable to set")]
        public string targetVariable;

        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("The value to set the variable to")]
        public int targetValue;

        /// <summary>
        /// Per the tooltip, with increase set and targetValue 3, a variable first created by this
        /// node ends at 3, because it starts from 0.
        /// </summary>
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("If set the current value is increased by the target value. Current value is 0 if variable is created by this node.")]
        public bool increase;
    }
}
