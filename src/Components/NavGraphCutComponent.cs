/*
 * Holds hidden navigation-graph cut data for an entity: a jagged array of outlines and an int id.
 * It is declared for four worlds.
 */
#region

using System;
using UnityEngine;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 32, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 32, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world:  "EZInterWorld", order: 32, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 32, DontExposeToUnity = true)]
    public struct NavGraphCutComponent
    {
        [HideInInspector]
        public Vector3[][] outlines;
        [HideInInspector]
        public int cutID;
    }
}
