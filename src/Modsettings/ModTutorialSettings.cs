/*
 * Holds the tutorial spawn zones and tutorial-only sector properties. ApplyFrom takes both array
 * references from the incoming settings with no flag check, so applying a mod replaces them
 * outright.
 */
using UnityEngine;
using Data;

namespace Modsettings
{
    [System.Serializable]
    public class ModTutorialSettings
    {
        [Tooltip("Valid Zones that are allowed to spawn in the tutorial! Do not change the amount or sizes unless you know what you are doing!")]
        public ValidZoneData[] validZones = new ValidZoneData[10];

        [Tooltip("Sector properties relevant only to the tutorial")]
        public SectorProperties[] tutorialSectorProperties = new SectorProperties[0];

        public void ApplyFrom(ModTutorialSettings other)
        {
            this.validZones = other.validZones;
            this.tutorialSectorProperties = other.tutorialSectorProperties;
        }
    }
}
