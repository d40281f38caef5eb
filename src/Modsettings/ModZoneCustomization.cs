/*
 * Holds a mod's zone color pairs and merges later instances into them. ApplyFrom never replaces
 * existing pairs: it appends other's pairs after them. A null other, or a null array on other,
 * leaves this instance as it was.
 */
using System;
using UnityEngine;

namespace Modsettings
{
    [Serializable]
    public class ModZoneCustomization
    {
        [Serializable]
        public class ZoneColorPair
        {
            public Color primaryColor;
            public Color secondaryColor;
        }

        public ZoneColorPair[] zoneColorPairs = null;

        public void ApplyFrom(ModZoneCustomization other)
        {
            if (other == null)
            {
                return;
            }
            if (other.zoneColorPairs != null)
            {
                if (this.zoneColorPairs == null)
                {
                    // Array.Copy copies the references, so the ZoneColorPair objects are shared
                    // with other rather than cloned.
                    this.zoneColorPairs = new ZoneColorPair[other.zoneColorPairs.Length];
                    Array.Copy(other.zoneColorPairs, this.zoneColorPairs, other.zoneColorPairs.Length);
                }
                else
                {
                    int currentLength = this.zoneColorPairs.Length;
                    // Example: 3 existing pairs plus 2 incoming give length 5, with the new pairs
                    // at indices 3 and 4.
                    Array.Resize(ref this.zoneColorPairs, currentLength + other.zoneColorPairs.Length);
                    for (int i = 0; i < other.zoneColorPairs.Length; i++)
                    {
                        this.zoneColorPairs[currentLength + i] = other.zoneColorPairs[i];
                    }
                }
            }
        }
    }
}
