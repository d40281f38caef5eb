/*
 * Float goal comparing against targetValue, which the inspector restricts to 0 through 1.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class HealthGoal : FloatGoal
    {
        [Range(0, 1f)]
        [GraphDisplay(DisplayType.Path)]
        public float targetValue;
        
        public override float Target => targetValue;
    }
}
