/*
 * Configures an entity that spawns others. It holds candidate definitions, each with an optional
 * technology gate, a default work time, allowed ground types and whether to spawn at the building
 * centre. It also holds hidden state for the spawn in progress. The allowed ground types are
 * authored as an array, and a hidden HashSet of ints sits beside it.
 */
using System;
using System.Collections.Generic;
using Data;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world: "EZEcsWorld", order: 119)]
    public struct SpawnEntityComponent
    {
        [Serializable]
        public struct SpawnEntityData
        {
            [StringIDAttribute(idType: StringIDAttribute.StringIDType.EntityDefinition, false)]
            [Tooltip("The EntityDefinition that will be spawned")]
            public int entityDefinitionID;

            [Tooltip("If set, this is the technology that is needed to spawn the entity. i.e. i.e. Player can only build the buggy, if the buggy technology is available. If not set, entity will be spawned once all other criteria are met")]
            [StringIDAttribute(idType: StringIDAttribute.StringIDType.Technology, false, allowNone = true)]
            public int neededTechnology;
        }

        [HideInInspector]
        public int spawnEntity;
        [HideInInspector]
        public int currentDefintionID;

        public SpawnEntityData[] possibleEntitySpawns;
        public float defaultWorkTime;
        public GroundType[] allowedSpawnGroundTypes;
        public bool spawnAtBuildingCenter;
        
        /// <summary>
        /// This field is nullable so that having no position yet is distinct from Vector3.zero.
        /// Unity's serializer does not handle nullable types.
        /// </summary>
        [HideInInspector]
        public Vector3? currentSpawnPosition;
        /// <summary>
        /// Unity's serializer does not handle HashSet, so this set is not saved with the authored
        /// fields.
        /// </summary>
        [HideInInspector]
        public HashSet<int> allowedSpawnGroundTypesHashSet;
    }
}
