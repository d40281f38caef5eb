/*
 * Holds the list of entity ints near a unit and is marked Serialize = false.
 */
using System;
using System.Collections.Generic;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world: "EZInterWorld", order: 109, DontExposeToUnity = true, Serialize = false)]
    public struct UnitProximityComponent
    {
        public List<int> entitiesInProximity;
    }
}
