/*
 * Holds the settings of one game session: difficulty and frequency levels, zone options, starting
 * conditions and cheat switches, with defaults on most fields. Copy overwrites every field from
 * another instance through reflection. GetMapSeedString builds a short label from the seed, the
 * zone size options and the tutorial flag. SessionOptionsPreset pairs a set of options with
 * localized name and description keys.
 */
using System.Reflection;

namespace Data
{
    [System.Serializable]
    public class SessionOptions
    {
        public const int MAX_RUIN_SET_COUNT = 200;
        public const int MAX_INITIAL_TECH_POINTS = 100;

        public Difficulty difficultySettlerConsumption = Difficulty.Medium;
        public Difficulty difficultyStartResources = Difficulty.Medium;

        public DifficultyOrOff difficultyRain = DifficultyOrOff.Medium;
        public DifficultyOrOff difficultyDrought = DifficultyOrOff.Medium;
        public DifficultyOrOff difficultySickness = DifficultyOrOff.Medium;
        public DifficultyOrOff difficultyRadiation = DifficultyOrOff.Medium;

        public Amount catastropheFrequency = Amount.Medium;
        
        public bool enableLowConfidenceConsequences = true;
        public bool allowLargeZones = true;
        public bool allowMediumZones = true;
        public bool largeRuinsOnZones = true;

        public Amount scrapDensityOnZones = Amount.Medium;
        public Amount treesDensityOnZones = Amount.Medium;

        // STARTING CONDITIONS
        //-------------------------
        public int mapSeed;
        public int ruinSetCount;
        public bool tutorialActive;
        public bool showHelpTexts;

        // CHEATS
        //-------------------------
        public bool unlockAllTechnologies;
        public bool unlockAllSeeds;
        public int initialTechPoints;
        public bool permanentDrought;
        public bool allZonesHaveScrap;
        public bool allZonesHaveTrees;
        public bool allZonesHaveLakes;
        public bool noMutualExclusionOfSoilTypes;
        public bool noMutualExclusionOfResourceSlots;
        public bool removeFogOfWar;
        public bool spawnAdditionalVehicle;
        public bool bridgesAreRepaired;

        public SessionOptions()
        {
        }

        public SessionOptions(int mapSeed)
        {
            this.mapSeed = mapSeed;
        }

        public void Copy(SessionOptions other)
        {
            // Reflection picks up every instance field, public or not, so any new instance field
            // is copied too; const fields are static and are skipped. Every current field is a
            // value type, so the copy shares nothing with other. other must not be null.
            var fieldInfos = typeof(SessionOptions).GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            var fieldInfosCount = fieldInfos.Length;
            for (int i = 0; i < fieldInfosCount; ++i)
            {
                var fieldInfo = fieldInfos[i];
                fieldInfo.SetValue(this, fieldInfo.GetValue(other));
            }
        }

        /// <summary>
        /// Example: seed 1234 with medium and large zones allowed and no tutorial gives "1234-SML";
        /// with both zone flags off and the tutorial on, it gives "1234-S-T". The "-S" part is
        /// always present.
        /// </summary>
        public string GetMapSeedString()
        {
            var sizeModifier = "-S";
            if (allowMediumZones)
            {
                sizeModifier += "M";
            }            
            if (allowLargeZones)
            {
                sizeModifier += "L";
            }
            
            var tutorialModifier = "";
            if (tutorialActive)
            {
                tutorialModifier = "-T";
            }

            return $"{mapSeed}{sizeModifier}{tutorialModifier}";
        }
    }


    [System.Serializable]
    public class SessionOptionsPreset 
    {
        [LocaHashSelection]
        public int presetNameLocaKey;        
        [LocaHashSelection]
        public int presetDescriptionLocaKey;
        public SessionOptions sessionOptions;
    }
}
