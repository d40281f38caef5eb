/*
 * Holds which character id an entity uses: a hidden hashed id or, when useCustomCharacterId is
 * set, a custom one chosen by string id. The CharacterId property picks between them.
 */
using Generator;
using StringIDType = StringIDAttribute.StringIDType;

namespace Components
{
    [System.Serializable]
    [EZComponent("EZEcsWorld", 100, DontExposeToUnity = false, Serialize = true)]
    [EZComponent("EZInterWorld", 112, DontExposeToUnity = false, Serialize = true)]
    public struct CharacterComponent
    {
        [GenerateHash(GenerateHashType.Character)] 
        [UnityEngine.HideInInspector]
        public int characterId;
        public bool useCustomCharacterId;
        [StringID(StringIDType.Character, true)]
        public int customCharacterId;        
        // physical names are character ids and thus used to draw the correct 
        // physical representation for a unit
        public int CharacterId
        {
            // Example: with useCustomCharacterId false, customCharacterId is ignored even if
            // assigned.
            get
            {
                if (this.useCustomCharacterId == false)
                {
                    return this.characterId;
                }

                return this.customCharacterId;
            }
        }
    }
}
