/*
 * Holds a single changed flag, declared for all four worlds with order 9. A newly created
 * component starts with the flag false.
 */
using System;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 9, DontExposeToUnity = true, InitialPoolSize = 4)]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 9, DontExposeToUnity = true)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 9, DontExposeToUnity = true)]
    [Generator.EZComponent(world:  "EZInterWorld", order: 9, DontExposeToUnity = true)]
    public struct TransformChangedComponent
    {
        public bool changed;
    }
}
