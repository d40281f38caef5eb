/*
 * Integer goal that names a variable by string. Target returns targetValue, which IntGoal compares
 * using the selected comparison type.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class GlobalVariableGoal : IntGoal
    {
        /// <summary>
        /// The goal's display text is chosen as a loca hash and shown as text in the graph.
        /// </summary>
        [LocaHashSelection]
        [GraphDisplay(DisplayType.Text)]
        public int goalTextLocaHash;
        
        [GraphDisplay(DisplayType.Path)]
        public string targetVariable;
        
        [GraphDisplay(DisplayType.Path)]
        public int targetValue;
        
        public override int Target => targetValue;
    }
}
