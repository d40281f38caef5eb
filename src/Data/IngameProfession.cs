/*
 * Describes a profession with hidden profession and category ids and a nested UI block. The UI
 * block holds a sort order and four localization hashes.
 */
using System;
using Data;
using UnityEngine;

namespace Data
{
    [Serializable]
    public struct IngameProfession
    {
        [HideInInspector]
        public int professionID;

        [HideInInspector]
        public int categoryID;

        [Serializable]
        public struct UI
        {
            [Tooltip("Defines the default sorting of the profession in every UI it appears.")]
            public int sorting;
            
            /// <summary>
            /// The four hash ints are hidden from the inspector and each is tagged with a
            /// GenerateLocaHash kind: name, plural, description or glossary. They cannot be edited
            /// there by hand.
            /// </summary>
            [GenerateLocaHash(GenerateLocaHashType.Name)]
            [HideInInspector]
            public int nameLocaHash;

            [GenerateLocaHash(GenerateLocaHashType.NamePlural)]
            [HideInInspector]
            public int namePluralLocaHash;
            
            [GenerateLocaHash(GenerateLocaHashType.Description)]
            [HideInInspector]
            public int descriptionLocaHash;

            [GenerateLocaHash(GenerateLocaHashType.Glossary)]
            [HideInInspector]
            public int glossaryLocaHash;
        }
        
        public UI ui;
    }
}
