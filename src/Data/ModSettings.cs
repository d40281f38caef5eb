/*
 * Groups all settings sections of a mod into one serializable object. Field initializers create
 * every section, so none starts out null. ApplyFrom merges another ModSettings into this one by
 * handing each non-null section of the source to the matching section's own ApplyFrom, so each
 * section type decides how its values are overridden. Sections the source leaves null stay as they
 * are, and name is never taken over.
 */
using System;
using UnityEngine;

namespace Data
{
    [Serializable]
    public class ModSettings
    {
        /// <summary>
        /// A null source does nothing. Each of the 25 section fields has exactly one null-checked
        /// line here, and the target sections are dereferenced unchecked, so they must not be set
        /// to null after construction. A new section field needs its own line here, or it will not
        /// be merged.
        /// </summary>
        public void ApplyFrom(ModSettings otherSettings)
        {
            if (otherSettings == null)
                return;

            // Checking only the source side lets a partial source, such as one with some sections
            // left null, override just the sections it carries.
            if (otherSettings.settlers != null)
                settlers.ApplyFrom(otherSettings.settlers);

            if (otherSettings.units != null)
                units.ApplyFrom(otherSettings.units);

            if (otherSettings.buildings != null)
                buildings.ApplyFrom(otherSettings.buildings);

            if (otherSettings.roads != null)
                roads.ApplyFrom(otherSettings.roads);

            if (otherSettings.zoneStates != null)
                zoneStates.ApplyFrom(otherSettings.zoneStates);

            if (otherSettings.resources != null)
                resources.ApplyFrom(otherSettings.resources);

            if (otherSettings.resourceSlots != null)
                resourceSlots.ApplyFrom(otherSettings.resourceSlots);

            if (otherSettings.zoneSpecializationSettings != null)
                zoneSpecializationSettings.ApplyFrom(otherSettings.zoneSpecializationSettings);

            if (otherSettings.ruinSetSettings != null)
                ruinSetSettings.ApplyFrom(otherSettings.ruinSetSettings);

            if (otherSettings.uiSettings != null)
                uiSettings.ApplyFrom(otherSettings.uiSettings);

            if (otherSettings.environmentFluff != null)
                environmentFluff.ApplyFrom(otherSettings.environmentFluff);

            if (otherSettings.zoneCustomization != null)
                zoneCustomization.ApplyFrom(otherSettings.zoneCustomization);

            if (otherSettings.intermediateAreaRoads != null)
                intermediateAreaRoads.ApplyFrom(otherSettings.intermediateAreaRoads);

            if (otherSettings.sectorProperties != null)
                sectorProperties.ApplyFrom(otherSettings.sectorProperties);

            if (otherSettings.tutorialSettings != null)
                tutorialSettings.ApplyFrom(otherSettings.tutorialSettings);

            if (otherSettings.eventContainerSettings != null)
                eventContainerSettings.ApplyFrom(otherSettings.eventContainerSettings);

            if (otherSettings.radiation != null)
                radiation.ApplyFrom(otherSettings.radiation);

            if (otherSettings.zoneHealth != null)
                zoneHealth.ApplyFrom(otherSettings.zoneHealth);

            if (otherSettings.zoneHappiness != null)
                zoneHappiness.ApplyFrom(otherSettings.zoneHappiness);

            if (otherSettings.buffTrigger != null)
                buffTrigger.ApplyFrom(otherSettings.buffTrigger);

            if (otherSettings.animations != null)
                animations.ApplyFrom(otherSettings.animations);

            if (otherSettings.expeditionSettings != null)
                expeditionSettings.ApplyFrom(otherSettings.expeditionSettings);

            if (otherSettings.audioSettings != null)
                audioSettings.ApplyFrom(otherSettings.audioSettings);

            if (otherSettings.directorSettings != null)
                directorSettings.ApplyFrom(otherSettings.directorSettings);

            if (otherSettings.achievementSettings != null)
                achievementSettings.ApplyFrom(otherSettings.achievementSettings);
        }

        /// <summary>
        /// ApplyFrom leaves this unchanged, so a merged object keeps its own name.
        /// </summary>
        [Tooltip("Name of the mod.")]
        public string name = "Endzone 2";

        [Tooltip("Settler settings")]
        public Modsettings.Settlers settlers = new Modsettings.Settlers();

        public Modsettings.Units units = new Modsettings.Units();

        public Modsettings.Buildings buildings = new Modsettings.Buildings();

        public Modsettings.Roads roads = new Modsettings.Roads();

        public Modsettings.ZoneStateData zoneStates = new Modsettings.ZoneStateData();

        public Modsettings.ResourceSettings resources = new Modsettings.ResourceSettings();

        public Modsettings.ResourceSlotSettings resourceSlots = new Modsettings.ResourceSlotSettings();

        public Modsettings.ZoneSpecializationSettings zoneSpecializationSettings
            = new Modsettings.ZoneSpecializationSettings();

        public Modsettings.RuinSetSettings ruinSetSettings = new Modsettings.RuinSetSettings();

        /// <summary>
        /// Hidden in the Inspector but still serialized as a public field, and merged by ApplyFrom
        /// like every other section.
        /// </summary>
        [HideInInspector] public Modsettings.ModBuffTrigger buffTrigger = new Modsettings.ModBuffTrigger();

        public Modsettings.ModAudio audioSettings = new Modsettings.ModAudio();

        public Modsettings.UISettings uiSettings = new Modsettings.UISettings();

        public Modsettings.EnvFluff environmentFluff = new Modsettings.EnvFluff();

        public Modsettings.ModZoneCustomization zoneCustomization = new Modsettings.ModZoneCustomization();

        public Modsettings.ModIntermediateAreaRoads intermediateAreaRoads = new Modsettings.ModIntermediateAreaRoads();

        public Modsettings.ModSectorProperties sectorProperties = new Modsettings.ModSectorProperties();

        public Modsettings.ModTutorialSettings tutorialSettings = new Modsettings.ModTutorialSettings();

        public Modsettings.EventContainerSettings eventContainerSettings = new Modsettings.EventContainerSettings();

        public Modsettings.Radiation radiation = new Modsettings.Radiation();

        public Modsettings.ZoneHappiness zoneHappiness = new Modsettings.ZoneHappiness();

        public Modsettings.ZoneHealth zoneHealth = new Modsettings.ZoneHealth();

        public Modsettings.ModAnimations animations = new Modsettings.ModAnimations();

        public Modsettings.ExpeditionSettings expeditionSettings = new Modsettings.ExpeditionSettings();

        public Modsettings.ModDirectorSettings directorSettings = new Modsettings.ModDirectorSettings();

        public Modsettings.AchievementSettings achievementSettings = new Modsettings.AchievementSettings();
    }
}
