/*
 * Configures spawning child entities around a parent. It holds a radius, a delay with its hidden
 * running timer, allowed ground types, candidate definitions, and how many children to spawn.
 */
using System;
using Data;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world: "EZVegetationWorld", order: 123, Serialize = true)]
    public struct SpawnChildEntityComponent
    {
        [Tooltip("Spawn radius around parent")]
        public float spawnRadius;
        [Tooltip("Time (in seconds) it takes before entities are spawned")]
        public float spawnTime;
        
        /// <summary>
        /// HideInInspector only hides this field, so Unity still serializes it with the authored
        /// values.
        /// </summary>
        [HideInInspector]
        public float currentSpawnTime;
        
        [Tooltip("The groundtypes that child entities might spawn on")]
        public GroundType[] allowedGroundTypes;
        
        [Tooltip("Entity definitions that can be spawned.")]
        [StringIDAttribute(idType: StringIDAttribute.StringIDType.EntityDefinition, false)]
        public int[] entityDefinitions;
        
        [Tooltip("Amount of child entities to spawn")]
        public int childCount;
    }
}
