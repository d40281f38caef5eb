/*
 * Stores an integer two-axis cell size for an entity in each of the two worlds it is declared for,
 * and both declarations serialize it.
 */
#region

using System;
using UnityEngine;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 110, Serialize = true, InitialPoolSize = 95, DontExposeToUnity = true)]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 126, Serialize = true, DontExposeToUnity = true)]
    public struct GridSizeComponent 
    {
        public Vector2Int cellSize;
    }
}
