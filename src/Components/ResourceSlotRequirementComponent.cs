/*
 * Lists the resource ids that are allowed for a building's resource slot.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 106)]
    public struct ResourceSlotRequirementComponent
    {
        [StringIDAttribute(StringIDAttribute.StringIDType.Resource, false)]
        public int[] allowedResource;
    }
}
