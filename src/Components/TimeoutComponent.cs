/*
 * Holds a game time until which an entity stays locked. It is declared for four worlds with
 * different InitialPoolSize values, the largest being 512 in EZInterWorld.
 */
using System;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 36, InitialPoolSize = 4)]
    [Generator.EZComponent(world:  "EZInterWorld", order: 36, InitialPoolSize = 512)]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 36, InitialPoolSize = 128)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 36, InitialPoolSize = 256)]
    public struct TimeoutComponent
    {
        public float lockUntilGameTime;

    }
}
