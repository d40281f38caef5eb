/*
 * Holds two serializable sets of overrideable resource IDs. Each set has an ApplyFrom that merges
 * another set into this one field by field, handing every pair to
 * OverrideableResourceID.ApplyFrom, which decides how a value is overridden. ResourceIDMappings
 * covers five roles, corpse among them. ProfessionIDMappings holds four and reads its values from
 * a ResourceIDMappings source.
 */
using System;
using Assets;
using UnityEngine;

namespace Data
{
    [Serializable]
    public class ResourceIDMappings
    {
        /// <summary>
        /// Dereferences other and each of its fields without null checks, so the source and all
        /// five of its entries must be non-null.
        /// </summary>
        public void ApplyFrom(ResourceIDMappings other)
        {
            adult.ApplyFrom(other.adult);
            child.ApplyFrom(other.child);
            corpse.ApplyFrom(other.corpse);
            food.ApplyFrom(other.food);
            water.ApplyFrom(other.water);
        }

        [Tooltip("The resource that is used to represent adult settlers")]
        public Modsettings.OverrideableResourceID adult = new();

        [Tooltip("The resource that is used to represent child settlers")]
        public Modsettings.OverrideableResourceID child = new();

        [Tooltip("The resource that is used to represent a corpse")]
        public Modsettings.OverrideableResourceID corpse = new();

        [Tooltip("The resource that is used to represent food")]
        public Modsettings.OverrideableResourceID food = new();

        [Tooltip("The resource that is used to represent water")]
        public Modsettings.OverrideableResourceID water = new();
    }

    [Serializable]
    public class ProfessionIDMappings
    {
        /// <summary>
        /// Takes a ResourceIDMappings as its source and copies only adult, child, food and water;
        /// the source's corpse entry is never read.
        /// </summary>
        public void ApplyFrom(ResourceIDMappings other)
        {
            adult.ApplyFrom(other.adult);
            child.ApplyFrom(other.child);
            food.ApplyFrom(other.food);
            water.ApplyFrom(other.water);
        }

        [Tooltip("The resource that is used to represent adult settlers")]
        public Modsettings.OverrideableResourceID adult = new();

        [Tooltip("The resource that is used to represent child settlers")]
        public Modsettings.OverrideableResourceID child = new();

        [Tooltip("The resource that is used to represent food")]
        public Modsettings.OverrideableResourceID food = new();

        [Tooltip("The resource that is used to represent water")]
        public Modsettings.OverrideableResourceID water = new();
    }
}
