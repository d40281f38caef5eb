/*
 * Integer goal that only supplies Target from targetAmount. Comparison and distance to target come
 * from IntGoal.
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
    public class HomelessGoal : IntGoal
    {
        [GraphDisplay(DisplayType.Path)]
        public int targetAmount;
        
        public override int Target => targetAmount;
    }
}
