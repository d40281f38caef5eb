/*
 * Integer goal that only supplies Target from targetAmount; everything else comes from IntGoal.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using Utils;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class OccupiedZonesGoal : IntGoal
    {
        [GraphDisplay(DisplayType.Path)]
        public int targetAmount;
        
        public override int Target => targetAmount;
    }
}
