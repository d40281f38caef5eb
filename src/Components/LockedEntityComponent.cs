/*
 * Marks an entity as locked and records which kind of lock applies. It also holds optional tags to
 * remove and add once the lock ends, and is declared for four worlds.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 27, InitialPoolSize = 4, DontExposeToUnity = true)]
    [Generator.EZComponent(world:  "EZInterWorld", order: 27, InitialPoolSize = 16, DontExposeToUnity = true)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 27, InitialPoolSize = 16, DontExposeToUnity = true)]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 27, InitialPoolSize = 16, DontExposeToUnity = true)]
    public struct LockedEntityComponent
    {
        public enum LockType
        {
            /// <summary>
            /// As the first member, _All is the value a newly created component holds.
            /// </summary>
            _All,
            WaitFor_MapChange
        }

        public LockType lockType;
        /// <summary>
        /// These fields are nullable so that having no tag is distinct from a tag of value 0.
        /// </summary>
        public ulong? removeTagOnUnlock;
        public ulong? addTagOnUnlock;
    }
}
