/*
 * Float goal whose Target, targetValue, can be set from -1 to 1 in the inspector, so it may be
 * negative.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class HealthTrendGoal : FloatGoal
    {
        [Range(-1f, 1f)]
        [GraphDisplay(DisplayType.Path)]
        public float targetValue;
        
        public override float Target => targetValue;
    }
}
