/*
 * Holds vehicle entity IDs and character ID lists, and ApplyFrom merges a later instance into this
 * one using only other's flags. The two vehicle IDs change only when flagged. Each character list
 * is replaced when flagged and otherwise has other's entries appended. Unflagged layers therefore
 * accumulate characters in the order they are applied.
 */
using Data;
using System;
using UnityEngine;

namespace Modsettings
{
    [Serializable]
    public class Units
    {
        public bool overwriteBusID = false;
        [StringID(StringIDAttribute.StringIDType.EntityDefinition)]
        public int busID;
        public bool overwriteBuggyID = false;
        [StringID(StringIDAttribute.StringIDType.EntityDefinition)]
        public int buggyID;

        public bool overwriteExplorerCharacters = false;
        [StringID(StringIDAttribute.StringIDType.Character)]
        public int[] explorerCharacters;
        public bool overwriteDefaultCharacters = false;
        [StringID(StringIDAttribute.StringIDType.Character)]
        public int[] defaultCharacters;

        public void ApplyFrom(Units other)
        {
            if (other.overwriteBusID)
            {
                this.busID = other.busID;
            }
            if (other.overwriteBuggyID)
            {
                this.buggyID = other.buggyID;
            }

            if (other.overwriteExplorerCharacters)
            {
                // Takes other's array by reference, so both objects then share it; a null there
                // clears the list.
                this.explorerCharacters = other.explorerCharacters;
            }
            else
            {
                // lastIdx is where appending starts: 0 for a new array, else the old length.
                // Example: [4, 7] plus [9] resizes to length 3 and writes 9 at index 2.
                // other.explorerCharacters must be non-null here, since its Length is read.
                int lastIdx = 0;
                if (this.explorerCharacters == null)
                {
                    this.explorerCharacters = new int[other.explorerCharacters.Length];
                } else
                {
                    lastIdx = this.explorerCharacters.Length;
                    Array.Resize(ref this.explorerCharacters, lastIdx + other.explorerCharacters.Length);
                }
                for (int i = 0, length = other.explorerCharacters.Length; i < length; i++)
                {
                    this.explorerCharacters[lastIdx + i] = other.explorerCharacters[i];
                }
            }
            // Same replace-or-append rule as explorerCharacters above.
            if (other.overwriteDefaultCharacters)
            {
                this.defaultCharacters = other.defaultCharacters;
            }
            else
            {
                int lastIdx = 0;
                if (this.defaultCharacters == null)
                {
                    this.defaultCharacters = new int[other.defaultCharacters.Length];
                }
                else
                {
                    lastIdx = this.defaultCharacters.Length;
                    Array.Resize(ref this.defaultCharacters, lastIdx + other.defaultCharacters.Length);
                }
                for (int i = 0, length = other.defaultCharacters.Length; i < length; i++)
                {
                    this.defaultCharacters[lastIdx + i] = other.defaultCharacters[i];
                }
            }
        }
    }
}
