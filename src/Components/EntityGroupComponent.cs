/*
 * Keeps a group of entity IDs in a lazily created, serialized list; duplicate IDs are allowed.
 */
using System;
using System.Collections.Generic;
using OdinSerializer;
using Generator;

namespace Components
{
    [Serializable]
    [EZComponentAttribute("EZEcsWorld", 6, InitialPoolSize = 12)]
    [EZComponentAttribute("EZVegetationWorld", 6, InitialPoolSize = 12)]
    [EZComponentAttribute("EZInterWorld", 6, InitialPoolSize = 12)]
    [EZComponentAttribute("EZMiscWorld", 6, InitialPoolSize = 4)]
    public struct EntityGroupComponent
    {
        [OdinSerialize]
        List<int> entities;

        public List<int> Entities
        {
            get => entities;
        }


        public void AddEntity(int entity)
        {
            if (entities == null)
            {
                entities = new List<int>();
            }

            entities.Add(entity);
        }

        /// <summary>
        /// Reads the list directly, so AddEntity must have run at least once before this,
        /// GetEntityAt or RemoveEntity is called.
        /// </summary>
        public bool HasEntity(int entity)
        {
            return entities.Contains(entity);
        }
        
        public int GetEntityAt(int idx)
        {
            return entities[idx];
        }

        /// <summary>
        /// Returns 0 when nothing has been added yet.
        /// </summary>
        public int EntityAmount => entities?.Count ?? 0;

        /// <summary>
        /// Removes only the first occurrence of an ID that was added more than once.
        /// </summary>
        public void RemoveEntity(int entity)
        {
            entities.Remove(entity);
        }
    }
}
