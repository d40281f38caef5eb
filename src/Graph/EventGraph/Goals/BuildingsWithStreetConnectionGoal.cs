/*
 * Integer goal that only supplies its Target, targetAmount. Comparison and distance to target come
 * from IntGoal.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class BuildingsWithStreetConnectionGoal : IntGoal
    {
        [GraphDisplay(DisplayType.Path)]
        public int targetAmount;

        public override int Target => targetAmount;
    }
}
