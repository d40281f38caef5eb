using System;

namespace Components
{
    /// <summary>
    /// The entity definition an entity was made from, with its type tag.
    /// </summary>
    [Serializable]
    public struct EntityDefinitionComponent
    {
        public int entityDefinitionID;
        public ulong entityTypeWithSubtypeTag;
    }
}
