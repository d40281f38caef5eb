/*
 * Lists ground points that must all be valid before a building can be built. Each point pairs a
 * local position with a GroundType. The component is declared for one world only.
 */
#region

using System;
using Data;
using UnityEngine;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 102)]
    public struct GroundRequirmentComponent
    {
        [Serializable]
        public struct LocalGroundPoint
        {
            public GroundType type;
            public Vector3 pos;
        }
        
        [Tooltip("GroundPoints that need to be valid for this building to be built")]
        public LocalGroundPoint[] points;
    }
}
