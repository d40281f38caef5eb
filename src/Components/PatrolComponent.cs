/*
 * Holds a patrol route as waypoints, the index of the current waypoint, and whether the route
 * loops. It is declared for four worlds.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world: "EZMiscWorld", order: 19, DontExposeToUnity = true)]
    [Generator.EZComponent(world: "EZInterWorld", order: 19, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world: "EZVegetationWorld", order: 19, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world: "EZEcsWorld", order: 19, DontExposeToUnity = true, Serialize = true)]
    public struct PatrolComponent
    {
        /// <summary>
        /// This index must stay within the bounds of waypoints, so replacing waypoints with a
        /// shorter array means resetting it.
        /// </summary>
        public int currentWaypointIndex;
        public Vector3[] waypoints;
        public bool loopPatrol;
    }
}
