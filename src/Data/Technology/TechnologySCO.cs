/*
 * Defines the data for researchable technologies. A shared base holds prerequisites, resource and
 * tech point costs, research time, required zone specialization, UI data and unlock flags.
 * Subclasses add what gets unlocked: a building, an entity, or a seed with its visual settings.
 * Each kind is wrapped in a MonoBehaviour through the generic UnityTechnologyBase<T>, whose
 * GetData returns the data as the base type, so code can read any technology component the same
 * way.
 */
using System.Collections.Generic;
using Components;
using UnityEngine;
using StringIDType = StringIDAttribute.StringIDType;
#pragma warning disable CS0649 //Variable is declared but never assigned to

namespace Data.Technology
{
    [System.Serializable]
    public class TechnologyBase
    {
        [HideInInspector]
        public int technologyID;

        [StringID(StringIDType.Technology)]
        [Tooltip("Technologies that are needed before this technology can be unlocked")]
        public List<int> neededTechnologies = new List<int>();

        [Tooltip("Resource costs to unlock this technology")]
        public ResourceAmount[] resourceCost;
        
        [Tooltip("The technology branch that this tech belongs to")]
        public TechnologyBranch techBranch;
        
        [Tooltip("How many techpoints are needed in the techBranch before this technology can be researched?")]
        public int techpointCost;
        
        [Tooltip("The time in seconds it takes to research this technology.")]
        public float researchTime;
        
        [Tooltip("Needed zone specialization amount")]
        public ZoneSpecializationAmount specializationAmount;
        
        public UI ui;

        [Tooltip("If checked, this technology will be unlocked when starting a new session. It will not be unlocked when the tutorial is active!")]
        public bool startUnlocked;

        [Tooltip("If true, this technology can be unlocked in the demo")]
        public bool unlockableInDemo;

        /// <summary>
        /// Name and description hashes are hidden and carry GenerateLocaHash attributes; uiSorting
        /// is the only field edited directly.
        /// </summary>
        [System.Serializable]
        public struct UI
        {
            [HideInInspector]
            [GenerateLocaHash(GenerateLocaHashType.Name)]
            public int nameLocaHash;
            [HideInInspector]
            [GenerateLocaHash(GenerateLocaHashType.Description)]
            public int descriptionLocaHash;
            public int uiSorting;
        }

        [System.Serializable]
        public struct ZoneSpecializationAmount
        {
            public ZoneSpecializationComponent.Specialization specialization;
            public int amount;
        }
    }


    [System.Serializable]
    public class TechnologyBuilding : TechnologyBase
    {
        [StringID(StringIDType.Building)]
        [Tooltip("The building that will be unlock by this technology")]
        public int building;
    }


    [System.Serializable]
    public class TechnologyEntity : TechnologyBase
    {
        [Tooltip("The Entity that will be unlock by this technology. UI only.")]
        [StringID(StringIDType.EntityDefinition)]
        public int entity;
    }


    [System.Serializable]
    public class TechnologySeed : TechnologyBase
    {
        [StringID(StringIDType.Mesh)]
        [Tooltip("The mesh to use for the seed.")]
        public int meshID;

        [DetailMeshID]
        [Tooltip("The terrain texture to use for this seed. MUST be a texture that is marked as crop/seed!")]
        public byte terrainTexture;

        [Tooltip("If true the random rotation will be applied to all axis individually instead of only the y-axis.")]
        public bool rotateOnAllAxis;
        /// <summary>
        /// Random rotation limit between 0 and 180; rotateOnAllAxis decides whether it applies to
        /// the y-axis only or to each axis.
        /// </summary>
        [Range(0, 180)] public float randomRotation;

        [StringID(StringIDType.Animation, true)] 
        [Tooltip("The animation to play when harvesting the seed. Can be None")]
        public int fluffHarvestAnimation;
        [Tooltip("How long should the harvest animation be played?")]
        public float fluffAnimationDuration;
        [StringID(StringIDType.Mesh, true)] 
        [Tooltip("The mesh to attach to the settler while harvesting the seed. Can be None")]
        public int fluffHarvestTool;

        [Tooltip("Should the ripeness be resetted if a cell is harvested? If set, the seed will regrow visually")]
        public bool fluffResetRipenessOnHarvest;
        [Tooltip("Apply random position offset between 0 and \"randomOffset\" when placing visuals? Offset in meters")] 
        [Range(0, 4)] public float randomPositionOffset = 1.0f;
        [Range(0.01f, 1f)]
        [Tooltip("The initial ripeness of this seed when being placed on the terrain.")]
        public float initialRipeness = 0.01f;
        [Tooltip("Visual grow speed")]
        public float growSpeed = 0.025f;
    }


    /// <summary>
    /// A non-generic base, so technology components of different data types can be held together
    /// and read through GetData.
    /// </summary>
    public abstract class UnityTechnologyBase : MonoBehaviour
    {
        public abstract TechnologyBase GetData();
    }

    /// <summary>
    /// The constraint ties each wrapper to one TechnologyBase subclass; data is the serialized
    /// payload and GetData returns it upcast.
    /// </summary>
    public class UnityTechnologyBase<T> : UnityTechnologyBase where T : TechnologyBase
    {
        public T data;

        public override TechnologyBase GetData()
        {
            return data;
        }
    }

    /// <summary>
    /// Empty concrete subclasses give Unity a non-generic component type for each technology kind.
    /// </summary>
    public class UnityTechnologyBuilding : UnityTechnologyBase<TechnologyBuilding>
    {
    }

    public class UnityTechnologyEntity : UnityTechnologyBase<TechnologyEntity>
    {
    }

    public class UnityTechnologySeed : UnityTechnologyBase<TechnologySeed>
    {
    }
}
