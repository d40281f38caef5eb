/*
 * Float goal whose Target is targetValue, which the inspector Range limits to 0 through 1.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class HappinessGoal : FloatGoal
    {
        [Range(0, 1f)]
        [GraphDisplay(DisplayType.Path)]
        public float targetValue;
        
        public override float Target => targetValue;
    }
}
