// Stand-in for the ECS library Leopotam.EcsLite, which no registry here serves: a world of entities that
// each carry a 64-bit tag. The low 4 bits hold the entity's type (a number, not flags); the bits above
// are flags whose meaning depends on the type. An entity id is packed with its world's number (from 1,
// so no id is 0), so the world can be found from the id alone.
using System;
using System.Collections.Generic;

namespace Leopotam.EcsLite
{
    public class EcsWorld
    {
        private const ulong TYPE_MASK = 15UL;
        private const int WORLD_SHIFT = 24;
        private const int ENTITY_MASK = (1 << WORLD_SHIFT) - 1;

        private static readonly List<EcsWorld> worlds = new List<EcsWorld>();

        private readonly int worldIndex;
        private readonly List<EntityData> entities = new List<EntityData>();

        public struct EntityData
        {
            public EntityDataBitmask bitmask;

            public struct EntityDataBitmask
            {
                public ulong tagBitMask;
            }
        }

        public EcsWorld()
        {
            lock (worlds)
            {
                worldIndex = worlds.Count;
                worlds.Add(this);
            }
        }

        /// <summary>
        /// Creates an entity without tags and returns its packed id.
        /// </summary>
        public int NewEntity()
        {
            entities.Add(default);
            return ((worldIndex + 1) << WORLD_SHIFT) | (entities.Count - 1);
        }

        /// <summary>
        /// The world that the packed entity belongs to; with throwIfMissing, an id of no world throws
        /// instead of giving null.
        /// </summary>
        public static EcsWorld GetPackedWorld(int packedEntity, bool throwIfMissing)
        {
            int index = (packedEntity >> WORLD_SHIFT) - 1;
            lock (worlds)
            {
                if (index >= 0 && index < worlds.Count && worlds[index].Holds(packedEntity))
                {
                    return worlds[index];
                }
            }
            if (throwIfMissing)
            {
                throw new ArgumentException($"Entity {packedEntity} belongs to no world");
            }
            return null;
        }

        private bool Holds(int packedEntity)
        {
            return (packedEntity >> WORLD_SHIFT) == worldIndex + 1 && (packedEntity & ENTITY_MASK) < entities.Count;
        }

        private ref ulong Tag(int packedEntity)
        {
            if (!Holds(packedEntity))
            {
                throw new ArgumentException($"Entity {packedEntity} is not in this world");
            }
            return ref System.Runtime.InteropServices.CollectionsMarshal.AsSpan(entities)[packedEntity & ENTITY_MASK].bitmask.tagBitMask;
        }

        /// <summary>
        /// A type in the tag's low bits must equal the entity's type; every flag bit above must be set.
        /// </summary>
        public bool HasTagAll(int entity, ulong tag)
        {
            ulong current = Tag(entity);
            ulong type = tag & TYPE_MASK;
            if (type != 0 && (current & TYPE_MASK) != type)
            {
                return false;
            }
            ulong flags = tag & ~TYPE_MASK;
            return (current & flags) == flags;
        }

        /// <summary>
        /// Sets the flag bits; a type in the tag's low bits replaces the entity's type.
        /// </summary>
        public void AddTag(int entity, ulong tag)
        {
            ref ulong current = ref Tag(entity);
            ulong type = tag & TYPE_MASK;
            if (type != 0)
            {
                current = (current & ~TYPE_MASK) | type;
            }
            current |= tag & ~TYPE_MASK;
        }

        /// <summary>
        /// Clears the flag bits; the entity keeps its type.
        /// </summary>
        public void RemoveTag(int entity, ulong tag)
        {
            Tag(entity) &= ~(tag & ~TYPE_MASK);
        }
    }
}
