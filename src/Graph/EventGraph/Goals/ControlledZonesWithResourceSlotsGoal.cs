/*
 * Integer goal parameterized by a resource ID, with Target returning targetValue for IntGoal's
 * comparison.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using UnityEngine.Serialization;
using Utils;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class ControlledZonesWithResourceSlotsGoal : IntGoal
    {
        /// <summary>
        /// Min(0) keeps the inspector value from going negative.
        /// </summary>
        [GraphDisplay(DisplayType.Path)]
        [Min(0)]
        public int targetValue;
        
        [StringID(StringIDAttribute.StringIDType.Resource)]
        [GraphDisplay(DisplayType.Path)]
        public int resourceId;
        
        public override int Target => targetValue;
    }
}
