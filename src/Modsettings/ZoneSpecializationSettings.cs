/*
 * Holds display data per zone specialization type and finds an entry by type. On the first
 * ApplyFrom into an empty instance, the whole array is copied. After that, entries from other only
 * replace existing entries of the same type.
 */
using Components;
using System;
using UnityEngine;

namespace Modsettings
{
    [Serializable]
    public class ZoneSpecializationSettings
    {
        [Serializable]
        public class ZoneSpecializationData
        {
            public ZoneSpecializationComponent.Specialization specializationType;
            [LocaHashSelection]
            public int nameLocaHash;
            public Color branchColor;
            public int[] thresholds;
        }

        public ZoneSpecializationData[] specializationData;

        public void ApplyFrom(ZoneSpecializationSettings other)
        {
            if (other == null)
            {
                return;
            }
            if (other.specializationData != null)
            {
                if (this.specializationData == null)
                {
                    this.specializationData = new ZoneSpecializationData[other.specializationData.Length];
                    // Copies references, so the ZoneSpecializationData objects are shared with
                    // other.
                    Array.Copy(other.specializationData, this.specializationData, this.specializationData.Length);
                } else
                {
                    // Each incoming entry replaces only the first existing entry with its type; a
                    // type not already present is dropped, not appended. Example: this [A, B] and
                    // other [B2, C] give [A, B2].
                    for(int i = 0, length = other.specializationData.Length; i < length; i++)
                    {
                        var otherData = other.specializationData[i];
                        for (int c = 0, myDataLength = this.specializationData.Length; c < myDataLength; c++)
                        {
                            if(this.specializationData[c].specializationType == otherData.specializationType)
                            {
                                this.specializationData[c] = otherData;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Casts the int to the enum and scans linearly, returning the first match, or null when
        /// none is found.
        /// </summary>
        public ZoneSpecializationData GetDataForZoneSpecialization(int specialization)
        {
            var spec = (ZoneSpecializationComponent.Specialization)specialization;

            for (int i = 0, length = specializationData.Length; i < length; i++)
            {
                var data = specializationData[i];
                if(data.specializationType == spec)
                {
                    return data;
                }
            }
            return null;
        }
    }
}
