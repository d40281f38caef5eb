/*
 * Ties a slot to the resource quarried from it and to the building definition used for its quarry.
 * Both are stored as string-id ints, and neither may be left unset.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 105)]
    public struct ResourceSlotComponent
    {
        [Tooltip("The resource that is to be quarried from this ResourceSlot")]
        [StringIDAttribute(StringIDAttribute.StringIDType.Resource, false)]
        public int resource;

        [Tooltip("The EntityDefinition to be used for building a quarry for this ResourceSlot")]
        [StringIDAttribute(StringIDAttribute.StringIDType.Building, false)]
        public int quarryEntityDefinition;
    }
}
