using System;
using Generator;

namespace Components
{
    /// <summary>
    /// The entity definition an entity was made from, with its type tag.
    /// </summary>
    [Serializable]
    [EZComponent("EZEcsWorld", 12, DontExposeToUnity = true)]
    [EZComponent("EZVegetationWorld", 12, DontExposeToUnity = true)]
    [EZComponent("EZInterWorld", 12, DontExposeToUnity = true)]
    [EZComponent("EZMiscWorld", 12, DontExposeToUnity = true)]
    public struct EntityDefinitionComponent
    {
        public int entityDefinitionID;
        public ulong entityTypeWithSubtypeTag;
    }
}
