/*
 * Holds a path request id for an entity. It is declared for all four worlds with order 15, and
 * each world sets its own serialization and pool options.
 */
#region

using System;
using UnityEngine;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 15, DontExposeToUnity = true, Serialize = true)]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 15, DontExposeToUnity = true, InitialPoolSize = 4)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 15, DontExposeToUnity = true, Serialize = true, InitialPoolSize = 4)]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 15, DontExposeToUnity = true, Serialize = true)]
    public struct RequestPathComponent
    {
        public int pathRequestID;
    }
}
