/*
 * Integer goal that only supplies Target from targetAmount. Comparison type, default value and
 * distance to target all come from IntGoal.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class EstablishedTradeRoutesAmountGoal : IntGoal
    {
        [GraphDisplay(DisplayType.Path)]
        [Tooltip("number of trade routes to establish")]
        public int targetAmount;

        public override int Target => targetAmount;
    }
}
