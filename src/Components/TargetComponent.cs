/*
 * Holds an entity's target as an int.
 */
#region

using System;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 116)]
    public struct TargetComponent
    {
        public int targetEntity;
    }
}
