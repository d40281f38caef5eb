/*
 * Carries a single remaining-iteration counter. It is declared for all four worlds with the same
 * order value 11.
 */
#region

using System;
using UnityEngine;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 11)]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 11, InitialPoolSize = 4)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 11)]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 11)]
    public struct IterationsComponent
    {
        public int iterationsLeft;
    }
}
