/*
 * Describes a character with a hidden id and file name, a localized name hash, a gender, and the
 * entity definition of its matching unit.
 */
using System;
using Data;
using UnityEngine;
using UnityEngine.Serialization;

namespace Data
{
    public enum Gender
    {
        Male, 
        Female
    }

    [Serializable]
    public struct IngameCharacter
    {
        [HideInInspector]
        [FormerlySerializedAs("characterID")]
        public int characterId;
        [HideInInspector]
        public string fileName;
        [LocaHashSelection]
        public int characterName;
        public Gender gender;
        [StringIDAttribute(idType: StringIDAttribute.StringIDType.EntityDefinition, false)]
        public int correspondingUnit;
    }
}
