/*
 * Holds a countdown to the next spawn and a flag set once all caps are reached.
 */
using System;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world: "EZInterWorld", order: 110, DontExposeToUnity = true, Serialize = true)]
    public struct POIResourceProductionComponent
    {
        public float timeUntilNextSpawn;
        public bool allMaxCapsReached;
    }
}
