/*
 * Holds a mod's building settings: town-center, landing-stage and housing-category IDs plus
 * construction-malus tuning. ApplyFrom merges another instance group by group. It copies a group
 * only when the incoming instance sets that group's overwrite flag, so groups without the flag
 * keep this instance's values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Modsettings
{
    [System.Serializable]
    public class Buildings
    {
        public bool overwriteTownCenterEntityDefinition;
        [StringID(StringIDAttribute.StringIDType.EntityDefinition)]
        public int townCenterEntityDefinition;

        public bool overwriteLandingStageDefinition;
        [StringID(StringIDAttribute.StringIDType.EntityDefinition)]
        public int landingStageEntityDefinition;

        public bool overwriteHousingCategory;
        [Tooltip("The building category that resembles the housing category"), StringID(StringIDAttribute.StringIDType.Category)]
        public int housingCategory;

        [Header("Construction Malus(Build,Upgrade)")]
        public bool overwriteConstructionMalusData;
        [Tooltip("No Malus if the next MaterialDepot is in this radius to the constructionsite")]
        public float constructionMalusInnerRadius = 100f;
        [Tooltip("Full Malus if the next MaterialDepot has this distance or more")]
        public float constructionMalusOuterRadius = 200f;
        [Tooltip("Max malus to reduce construction by e.g. 90%")]
        public float constructionMalusMax = 0.9f;
        [Tooltip("List of all building-types that count as valid storages (e.g. MaterialDepot, TownCenter...). Those must(!) have a storage-component")]
        [StringID(StringIDAttribute.StringIDType.EntityDefinition)]
        public List<int> constructionMalusValidStorageBuildings;

        /// <summary>
        /// The groups are independent, so a mod can replace just the malus settings and leave the
        /// town center alone. The overwrite flags themselves are never copied.
        /// </summary>
        public void ApplyFrom(Buildings other)
        {
            if(other.overwriteTownCenterEntityDefinition)
            {
                townCenterEntityDefinition = other.townCenterEntityDefinition;
            }

            if(other.overwriteLandingStageDefinition)
            {
                landingStageEntityDefinition = other.landingStageEntityDefinition;
            }

            if(other.overwriteConstructionMalusData)
            {
                constructionMalusInnerRadius = other.constructionMalusInnerRadius;
                constructionMalusOuterRadius = other.constructionMalusOuterRadius;
                constructionMalusMax = other.constructionMalusMax;
                // The list is assigned by reference, so afterwards both instances hold the same
                // list object and a change made through one shows in the other.
                constructionMalusValidStorageBuildings = other.constructionMalusValidStorageBuildings;
            }

            if (other.overwriteHousingCategory)
            {
                housingCategory = other.housingCategory;
            }

        }
    }
}
