/*
 * Lists the resource category ids that this entity cleans, each tagged as a resource-category
 * string id.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent("EZEcsWorld", 94, DontExposeToUnity = false, Serialize = true)]
    public struct ResourceCleanerComponent
    {
        [Tooltip("The resource categories that will be cleaned")]
        [StringIDAttribute(StringIDAttribute.StringIDType.ResourceCategory, false)]
        public int[] resourceCategories;
    }
}
