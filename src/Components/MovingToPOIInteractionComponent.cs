/*
 * Stores, as an int, the entity that an interaction movement is heading to.
 */
using System;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 118, DontExposeToUnity = true, Serialize = true)]
    public struct MovingToPOIInteractionComponent
    {
        public int targetEntity;
    }
}
