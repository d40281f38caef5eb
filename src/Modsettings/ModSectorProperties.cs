/*
 * Merges sector property arrays from a mod into the current ones, choosing the method by the
 * incoming instance's override mode. Replace takes over the incoming array reference. Add grows
 * this array to the longer of the two lengths and calls Add on each pair of entries. Remove calls
 * Remove on each pair over the shorter length. Entries are paired only by array index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Modsettings
{
    [System.Serializable]
    public class ModSectorProperties : ModSettingsBase<ModSectorProperties>
    {
        /// <summary>
        /// Starts as an empty array so that the Length reads in the merge helpers work before
        /// anything is applied.
        /// </summary>
        public Data.SectorProperties[] sectorProperties = new Data.SectorProperties[0];

        public override void ApplyFrom(ModSectorProperties other)
        {
            // An overrideMode value outside the three named ones matches no case and leaves the
            // array unchanged.
            switch (other.overrideMode)
            {
                case OverrideMode.Replace:
                    this.sectorProperties = other.sectorProperties;
                    break;
                case OverrideMode.Add:
                    this.MergeAdding(ref this.sectorProperties, other.sectorProperties);
                    break;
                case OverrideMode.Remove:
                    this.MergeRemoving(ref this.sectorProperties, other.sectorProperties);
                    break;
            }
        }

        private void MergeAdding(ref Data.SectorProperties[] mergeTarget, Data.SectorProperties[] other)
        {
            // Example: a target of length 2 and an incoming array of length 5 give resizedLength
            // 5. Slots 0 and 1 are copied and slots 2 to 4 get new entries. If the incoming array
            // is shorter, the target keeps its length.
            int resizedLength = Mathf.Max(mergeTarget.Length, other.Length);
            if (mergeTarget.Length < resizedLength)
            {
                Data.SectorProperties[] resized = new Data.SectorProperties[resizedLength];
                for (int i = 0, count = mergeTarget.Length; i < count; i++)
                {
                    resized[i] = mergeTarget[i];
                }
                for (int i = mergeTarget.Length; i < resizedLength; i++)
                {
                    // New slots get a default-constructed entry, and the incoming entry is then
                    // added into it below.
                    resized[i] = new Data.SectorProperties();
                }
                mergeTarget = resized;
            }

            // After any resize, resizedLength is at least other.Length, so this bound always
            // equals other.Length.
            int count2 = Mathf.Min(resizedLength, other.Length);
            for (int i = 0; i < count2; i++)
            {
                mergeTarget[i].Add(other[i]);
            }
        }

        private void MergeRemoving(ref Data.SectorProperties[] mergeTarget, Data.SectorProperties[] other)
        {
            // Indices past the end of either array are ignored, and removal never shrinks the
            // array.
            int count = Mathf.Min(mergeTarget.Length, other.Length);
            for (int i = 0; i < count; i++)
            {
                mergeTarget[i].Remove(other[i]);
            }
        }
    }
}
