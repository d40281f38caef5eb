/*
 * Defines static metadata for an ingame resource: ids, slot type, an item flag, a per-slot
 * inventory cap, a unit price, a carry mesh and animation, and a UI block. The UI block holds the
 * sort order, HUD behaviour and four localization hashes. The ids and hashes are hidden in the
 * inspector, so only the authored gameplay and UI values are visible. ResourceSlot is reached
 * through the using static on Assets.ZoneAsset.MetaData.
 */
using System;
using static Assets.ZoneAsset.MetaData;
using Data;
using UnityEngine;

namespace Data
{
    /// <summary>
    /// <see cref="IngameResource" /> defines static meta-data for a resource that will be ingame
    /// </summary>
    [Serializable]
    public struct IngameResource
    {
        public enum HUDBehaviour
        {
            /// <summary>
            /// Default is 0, so a newly created UI block uses Default HUD behaviour.
            /// </summary>
            Default,
            KeyIndicator,
            KeyIndicatorCollapsed,
        }

        [Serializable]
        public struct UI
        {
            [Tooltip("Defines the default sorting of the resource in every UI it appears. \n In some places (like the topHUD) the player will be able to change the sorting manually to put other resources in focus.")]
            public int sorting;

            public HUDBehaviour hudBehaviour;
            
            /// <summary>
            /// Each of these hash ints is hidden and carries a GenerateLocaHash kind, so none can
            /// be set by hand in the inspector.
            /// </summary>
            [GenerateLocaHash(GenerateLocaHashType.Name)]
            [HideInInspector]
            public int nameLocaHash;

            [GenerateLocaHash(GenerateLocaHashType.NamePlural)]
            [HideInInspector]
            public int namePluralLocaHash;

            [GenerateLocaHash(GenerateLocaHashType.Description)]
            [HideInInspector]
            public int descriptionLocaHash;

            [GenerateLocaHash(GenerateLocaHashType.Glossary)]
            [HideInInspector]
            public int glossaryLocaHash;
        }
        
        [HideInInspector]
        public int resourceID;
        
        [HideInInspector]
        public int categoryID;
        
        public ResourceSlot.ResourceSlotType slotType;
        
        [Tooltip("Identifies this resource as an item.")]
        public bool isItem;
        
        /// <summary>
        /// This caps a single slot, not the total held: with a cap of 50, an amount of 120 needs at
        /// least three slots.
        /// </summary>
        [Tooltip("The maximum resource amount a single inventory slot can contain.")]
        public int maxAmountPerInventorySlot;

        /// <summary>
        /// The price is a float, so fractional prices work: at 0.5 per unit, 10 units cost 5.
        /// </summary>
        [Tooltip("Price per Unit in the internal currency")]
        public float pricePerUnit;

        [Tooltip("The mesh that is used when the resource is being carried around If set to \"none\", no mesh will be used.")] 
        [StringIDAttribute(idType: StringIDAttribute.StringIDType.Mesh, allowNone: true)]
        public int carryMesh;

        [Tooltip("The settler animation that is used when the resource is being carried around. If set to \"none\", the default walk animation will be used.")]
        [StringIDAttribute(idType: StringIDAttribute.StringIDType.Animation, allowNone: true)]
        public int carryAnimation;
        
        public UI ui;

    }
}
