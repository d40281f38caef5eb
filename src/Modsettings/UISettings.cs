/*
 * Holds UI configuration: category sort orders, per-category and per-ground-type display data,
 * main menu visuals, and a few character and mesh IDs. ApplyFrom layers a later settings object
 * over this one field by field. The three Get methods turn the category data arrays into
 * dictionaries keyed by baseHash on first use. Because those dictionaries are built once, every
 * ApplyFrom that changes category data must run before the first lookup.
 */
using Data;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Modsettings
{
    [Serializable]
    public class UISettings
    {

        /// <summary>
        /// Ties a category, identified by baseHash, to the localisation hashes of its name and
        /// description; baseHash is the key the lookup tables use.
        /// </summary>
        [Serializable]
        public struct UIDataPack
        {
            [StringID(StringIDAttribute.StringIDType.Category)]
            public int baseHash;

            [LocaHashSelection]
            public int nameLocaHash;

            [LocaHashSelection]
            public int descriptionLocaHash;
        }

        /// <summary>
        /// Display data per ground type; nothing in this class indexes it, and it is only merged by
        /// ApplyFrom.
        /// </summary>
        [Serializable]
        public struct GroundTypeUIDataPack
        {
            public GroundType groundType;
            public Color color;

            [LocaHashSelection]
            public int nameLocaHash;

            [LocaHashSelection]
            public int descriptionLocaHash;
        }

        [StringID(StringIDAttribute.StringIDType.BuildingCategory)]
        public int[] buildingCategorySorting = null;
        [StringID(StringIDAttribute.StringIDType.ResourceCategory)]
        public int[] resourceCategorySorting = null;
        [StringID(StringIDAttribute.StringIDType.ProfessionCategory)]
        public int[] professionCategorySorting = null;
        /// <summary>
        /// FormerlySerializedAs lets data saved under the old field name still load into this
        /// field; the same applies to resourceCategoryUIData below.
        /// </summary>
        [FormerlySerializedAs("buildingCategoryLoca")]
        [Space]
        public UIDataPack[] buildingCategoryUIData = null;
        [FormerlySerializedAs("resourceCategoryLoca")]
        public UIDataPack[] resourceCategoryUIData = null;
        public UIDataPack[] professionCategoryUIData = null;
        [Space]
        public GroundTypeUIDataPack[] groundTypeUIData = null;
        [Space]
        [StringID(StringIDAttribute.StringIDType.IngameRuinSet)]
        public List<int> mainMenuVisual;

        [StringID(StringIDAttribute.StringIDType.Character), Header("Characters")]
        public int tutorialCharacterId;
        [StringID(StringIDAttribute.StringIDType.Character)]
        public int intermediateCharacterId;

        [StringID(StringIDAttribute.StringIDType.Mesh), Header("Meshes")]
        public int cellPlacement;
        [StringID(StringIDAttribute.StringIDType.Mesh)]
        public int cellRemoval;

        /// <summary>
        /// Each table is null until the matching Get method first runs, and is never rebuilt or
        /// cleared afterwards.
        /// </summary>
        private Dictionary<int, UIDataPack> buildingCategoryUIDataLUT = null;
        private Dictionary<int, UIDataPack> resourceCategoryUIDataLUT = null;
        private Dictionary<int, UIDataPack> professionCategoryUIDataLUT = null;

        /// <summary>
        /// Arrays from other replace these by reference whenever they are non-null, even when
        /// empty, so entries are never merged. The four ID fields are taken only when other's value
        /// is non-zero, so a later layer cannot set one back to 0.
        /// </summary>
        public void ApplyFrom(UISettings other)
        {
            if (other == null)
            {
                return;
            }
            if (other.buildingCategorySorting != null)
            {
                buildingCategorySorting = other.buildingCategorySorting;
            }
            if (other.resourceCategorySorting != null)
            {
                resourceCategorySorting = other.resourceCategorySorting;
            }
            if (other.professionCategorySorting != null)
            {
                professionCategorySorting = other.professionCategorySorting;
            }

            if (other.buildingCategoryUIData != null)
            {
                buildingCategoryUIData = other.buildingCategoryUIData;
            }
            if (other.resourceCategoryUIData != null)
            {
                resourceCategoryUIData = other.resourceCategoryUIData;
            }
            if (other.professionCategoryUIData != null)
            {
                professionCategoryUIData = other.professionCategoryUIData;
            }
            if (other.groundTypeUIData != null)
            {
                groundTypeUIData = other.groundTypeUIData;
            }

            if (other.tutorialCharacterId != default)
            {
                tutorialCharacterId = other.tutorialCharacterId;
            }
            if (other.intermediateCharacterId != default)
            {
                intermediateCharacterId = other.intermediateCharacterId;
            }
            if (other.cellPlacement != default)
            {
                cellPlacement = other.cellPlacement;
            }
            if (other.cellRemoval != default)
            {
                cellRemoval = other.cellRemoval;
            }

            // An unset or empty list counts as "not set" too, so the current visuals are kept.
            if (other.mainMenuVisual != null && other.mainMenuVisual.Count > 0)
            {
                // Copied into a new list, so later edits to other's list do not reach this one.
                mainMenuVisual = new List<int>(other.mainMenuVisual);
            }
        }

        /// <summary>
        /// Fills the table from buildingCategoryUIData on the first call. A null array throws when
        /// its Length is read, a duplicate baseHash makes Dictionary.Add throw ArgumentException,
        /// and a category with no entry throws KeyNotFoundException rather than returning a default
        /// pack.
        /// </summary>
        public UIDataPack GetBuildingCategoryUIDataPack(int category)
        {
            if (buildingCategoryUIDataLUT is null)
            {
                buildingCategoryUIDataLUT = new Dictionary<int, UIDataPack>();
                for (int i = 0, length = buildingCategoryUIData.Length; i < length; i++)
                {
                    var uiData = buildingCategoryUIData[i];
                    buildingCategoryUIDataLUT.Add(uiData.baseHash, uiData);
                }
            }
            return buildingCategoryUIDataLUT[category];
        }
        /// <summary>
        /// Same lazy build and failure cases as GetBuildingCategoryUIDataPack, over
        /// resourceCategoryUIData.
        /// </summary>
        public UIDataPack GetResourceCategoryUIDataPack(int category)
        {
            if (resourceCategoryUIDataLUT is null)
            {
                resourceCategoryUIDataLUT = new Dictionary<int, UIDataPack>();
                for (int i = 0, length = resourceCategoryUIData.Length; i < length; i++)
                {
                    var uiData = resourceCategoryUIData[i];
                    resourceCategoryUIDataLUT.Add(uiData.baseHash, uiData);
                }
            }
            return resourceCategoryUIDataLUT[category];
        }
        /// <summary>
        /// Same pattern again, over professionCategoryUIData and its own table.
        /// </summary>
        public UIDataPack GetProfessionCategoryUIDataPack(int category)
        {
            if (professionCategoryUIDataLUT is null)
            {
                professionCategoryUIDataLUT = new Dictionary<int, UIDataPack>();
                for (int i = 0, length = professionCategoryUIData.Length; i < length; i++)
                {
                    var uiData = professionCategoryUIData[i];
                    professionCategoryUIDataLUT.Add(uiData.baseHash, uiData);
                }
            }
            return professionCategoryUIDataLUT[category];
        }
    }
}
