/*
 * Keeps serialized mappings from achievement IDs to entity-definition IDs and serves them as a
 * lookup table that is built lazily on first read. ApplyFrom swaps in another instance's whole
 * mapping array when that instance sets its overwrite flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Modsettings
{
    [System.Serializable]
    public class AchievementSettings
    {
        public bool overwriteAchievementMappings;
        [SerializeField] AchievementMapping[] achievementMappings;
        Dictionary<string, int[]> achievementMappingLUT;
        public Dictionary<string, int[]> AchievementMappingLUT
        {
            get
            {
                CreateAchievementMappingLUT();
                return achievementMappingLUT;
            }
        }
        /// <summary>
        /// Flattens every mapping so that each of its achievement IDs keys that mapping's entityIDs
        /// array. A repeated ID keeps its first mapping: [a,b]→[1,2] followed by [b]→[3] yields
        /// a→[1,2] and b→[1,2].
        /// </summary>
        void CreateAchievementMappingLUT()
        {
            // The null check makes the build run only once, so later reads reuse the same
            // dictionary.
            if (achievementMappingLUT == null)
            {
                achievementMappingLUT = new Dictionary<string, int[]>();
                for(int i = 0; i < achievementMappings.Length; i++)
                {
                    AchievementMapping currentMapping = achievementMappings[i];
                    for(int j = 0; j < currentMapping.achievementIDs.Length; j++)
                    {
                        string currentAchievementID = currentMapping.achievementIDs[j];
                        if (!achievementMappingLUT.ContainsKey(currentAchievementID))
                        {
                            achievementMappingLUT.Add(currentAchievementID, currentMapping.entityIDs);
                        }
                    }
                }
            }
        }
        //No merging with existing entities, simply overwrites (in overwriteAchievementMappings==true)
        public void ApplyFrom(AchievementSettings other)
        {
            // The flag is read on the incoming settings, and the array is taken by reference.
            if (other.overwriteAchievementMappings)
            {
                achievementMappings = other.achievementMappings;
            }
        }

        [System.Serializable]
        public struct AchievementMapping
        {
            public string[] achievementIDs;
            [StringID(StringIDAttribute.StringIDType.EntityDefinition)]
            public int[] entityIDs;
        }
    }
}
