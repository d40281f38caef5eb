/*
 * Holds a road type as a byte, so at most 256 distinct values fit.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 109, Serialize = true, InitialPoolSize = 95, DontExposeToUnity = true)]
    public struct RoadConnectionToTownCenterComponent
    {
        public byte roadType;
    }
}
