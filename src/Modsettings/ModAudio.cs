/*
 * Holds a mod's audio tuning: SFX IDs for menu, environment, weather, construction and Geiger
 * sounds, decibel caps per mixer group and sound type, distances and radii for 3D sources, and
 * zoom thresholds for sky and ground ambience. ApplyFrom merges another instance into this one
 * under two rules. An SFX ID and the menu ambience volume are taken only when non-zero, so zero
 * acts as unset. The decibel caps, distances, building volumes, fade times and zoom thresholds are
 * copied unconditionally. The sandstorm and rain IDs bring their zoom-to-volume curves with them.
 */
using UnityEngine;

namespace Modsettings
{
    [System.Serializable]
    public class ModAudio
    {
        /// <summary>
        /// ApplyFrom touches neither music flag, so both keep this instance's setting.
        /// </summary>
        [Tooltip("overwrite all menu music elements with those from the mod's menu-music-folder, if unchecked all music-files in the menu-music-folder will be added to menu-music-list")]
        public bool overwriteMenuMusic = false;
        [Tooltip("overwrite all ingame music elements with those from the mod's ingame-music-folder, if unchecked all music-files in the ingame-music-folder will be added to the current ingame-music-list")]
        public bool overwriteIngameMusic = false;
        [Header("Main Menu")]
        [StringID(StringIDAttribute.StringIDType.SFX)]
        public int mainMenuAmbientSound = 0;
        public float mainMenuAmbientSoundVolume = 1.0f;

        /// <summary>
        /// The decibel caps have no unset value: ApplyFrom copies each one as it stands, zeros
        /// included.
        /// </summary>
        public float maxDB_IngameSFX;
        [Header("Maximal DB per MixerGroup")]
        public float maxDB_MUSIC = -15f;
        public float maxDB_Voice;
        public float maxDB_UISFX = -8f;
        public float maxDB_Overall = 0;
        public float maxDB_Sky;
        public float maxDB_Ground;
        public float maxDB_Sandstorm;
        public float maxDB_Geiger;
        public float maxDB_Rain;
        [Header("Maximal DB per SoundType (in IngameSFX-Mixer)")]
        public float maxDB_Ruin;
        public float maxDB_Vehicle;
        public float maxDB_UICLICK = -8;

        [StringID(StringIDAttribute.StringIDType.SFX), Tooltip("Ambient Sound to be used for ConstructionSites")]
        public int constructionSiteAudio = 0;
        [Header("Misc Options")]
        [Tooltip("FadeIn if using SO_FADEIN for sounds")]
        public float soundOptionFadeInTime = 1.0f;

        [Header("Expedition")]
        [Tooltip("AudioSource minDistance for expedition sounds")] public float expeditionSoundMinDistance = 1;
        [Tooltip("AudioSource maxDistance for expedition sounds")] public float expeditionSoundMaxDistance = 45;

        [Header("Building Sounds")]
        [Tooltip("The radius from the audioListener to give the building a 3d source")] public float buildingDetectRadius = 35f;
        [Tooltip("AudioSource minDistance for building ambient sounds")] public float buildingAmbientMinDistance = 1;
        [Tooltip("AudioSource maxDistance for building ambient sounds")] public float buildingAmbientMaxDistance = 45;
        [Tooltip("AudioSource volume to play ambient sounds")]
        public float buildingAmbientVolume = 1;
        [Tooltip("AudioSource volume to play animation sounds")]
        public float buildingAnimationVolume = 1;

        [Header("Vehicle Sounds")]
        [Tooltip("The radius from the audioListener to give the vehicle a 3d source")] public float vehicleDetectRadius = 70f;
        [Tooltip("AudioSource minDistance for vehicle sounds")] public float vehicleMinDistance = 10;
        [Tooltip("AudioSource maxDistance for vehicle sounds")] public float vehicleMaxDistance = 60;

        /// <summary>
        /// Each environment SFX ID defaults to 0, which ApplyFrom reads as an instruction to keep
        /// the existing sound.
        /// </summary>
        [StringID(StringIDAttribute.StringIDType.SFX)] public int windAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int sandstormAudio = 0;
        /// <summary>
        /// ApplyFrom replaces this curve only together with a non-zero sandstormAudio, so a source
        /// cannot change the curve on its own.
        /// </summary>
        [Tooltip("Curve to set the volume relative to the zoom. Highest zoom=1.0 lowest Zoom(sky)=0")] public AnimationCurve sandstormZoomToVolume;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int forestAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int forestDroughtAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int grassAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int lakeAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int riverAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int swampAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int mountainAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int contaminatedAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int fertileAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int plateauAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int roadAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int buildingAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int ruinAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int cropAudio = 0;
        [Header("Environment Ambient Sounds")]
        [Tooltip("If Zoom <= this value start skyAudio fade! IMPORTANT: Highest (y-)position is zoom 0. Sound can be heard in this range [thisvalue..0]")] public float skyAudioZoomLowerEqual = 0.55f;
        [Tooltip("If Zoom >= this value start groundAudio-fade. IMPORTANT: highest zoom 1.0. Sound can be heard in this range [thisvalue..1.0f]")] public float groundAudioZoomHigherEqual = 0.45f;
        [Tooltip("Fade-Time from one ground-sound to another")] public float fadeTimeEnvironmentSound = 2f;
        [Tooltip("Audioclip to be played in drought for waterbased groundtypes"), StringID(StringIDAttribute.StringIDType.SFX)] public int defaultWaterDroughtAudio = 0;

        [Header("Rain")]
        [StringID(StringIDAttribute.StringIDType.SFX)] public int rainAudio = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int radiationStormAudio = 0;
        /// <summary>
        /// ApplyFrom replaces this curve only when the source brings a non-zero rainAudio or
        /// radiationStormAudio.
        /// </summary>
        [Tooltip("Curve to set the volume relative to the zoom. Highest zoom=1.0 lowest Zoom(sky)=0")] public AnimationCurve rainZoomToVolume;

        [Header("Geiger Sounds")]
        [StringID(StringIDAttribute.StringIDType.SFX)] public int geigerAudioLow = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int geigerAudioMedium = 0;
        [StringID(StringIDAttribute.StringIDType.SFX)] public int geigerAudioHigh = 0;

        /// <summary>
        /// Precondition: other must not be null, since every step reads from it. SFX IDs and the
        /// menu volume merge selectively, and everything else overwrites this instance.
        /// </summary>
        public void ApplyFrom(ModAudio other)
        {
            if(other.skyAudioZoomLowerEqual != skyAudioZoomLowerEqual)
            {
                skyAudioZoomLowerEqual = other.skyAudioZoomLowerEqual;
            }
            if(other.groundAudioZoomHigherEqual != groundAudioZoomHigherEqual)
            {
                groundAudioZoomHigherEqual = other.groundAudioZoomHigherEqual;
            }

            // Zero means no sound is assigned, so each ID is taken only when the source sets one.
            // A source forestAudio of 0 keeps ours, and a value of 12 replaces it.
            if(other.windAudio!=0)
                windAudio = other.windAudio;

            if(other.forestAudio!=0)
                forestAudio = other.forestAudio;
            if(other.forestDroughtAudio!=0)
                forestDroughtAudio = other.forestDroughtAudio;
            if(other.grassAudio!=0)
                grassAudio = other.grassAudio;
            if(other.lakeAudio!=0)
                lakeAudio = other.lakeAudio;
            if(other.riverAudio!=0)
                riverAudio = other.riverAudio;

            if(other.swampAudio!=0)
                swampAudio = other.swampAudio;
            if(other.mountainAudio!=0)
                mountainAudio = other.mountainAudio;
            if(other.contaminatedAudio!=0)
                contaminatedAudio = other.contaminatedAudio;
            if(other.fertileAudio!=0)
                fertileAudio = other.fertileAudio;
            if(other.plateauAudio!=0)
                plateauAudio = other.plateauAudio;

            if(other.roadAudio!=0)
                roadAudio = other.roadAudio;
            if(other.buildingAudio!=0)
                buildingAudio = other.buildingAudio;
            if(other.ruinAudio!=0)
                ruinAudio = other.ruinAudio;
            if(other.cropAudio!=0)
                cropAudio = other.cropAudio;
            if(other.defaultWaterDroughtAudio!=0)
                defaultWaterDroughtAudio = other.defaultWaterDroughtAudio;
            // The sandstorm curve travels with its ID, so whatever curve the source holds replaces
            // ours whenever the source names a sandstorm sound.
            if(other.sandstormAudio!=0)
            {
                sandstormAudio = other.sandstormAudio;
                sandstormZoomToVolume = other.sandstormZoomToVolume;
            }
            if(other.constructionSiteAudio != 0)
                constructionSiteAudio = other.constructionSiteAudio;

            // The three Geiger levels merge separately, so a source may replace only the
            // high-level sound and keep the other two.
            if(other.geigerAudioLow!=0)
                geigerAudioLow = other.geigerAudioLow;
            if(other.geigerAudioMedium!=0)
                geigerAudioMedium = other.geigerAudioMedium;
            if(other.geigerAudioHigh!=0)
                geigerAudioHigh = other.geigerAudioHigh;

            // Rain uses the same pairing: a non-zero rainAudio also brings in the source's
            // rainZoomToVolume.
            if(other.rainAudio!=0)
            {
                rainAudio = other.rainAudio;
                rainZoomToVolume = other.rainZoomToVolume;
            }
            if(other.radiationStormAudio!=0)
            {
                radiationStormAudio = other.radiationStormAudio;
                rainZoomToVolume = other.rainZoomToVolume;
            }

            if(other.mainMenuAmbientSound != 0)
                mainMenuAmbientSound = other.mainMenuAmbientSound;

            // A volume of exactly 0 is skipped like an unset ID, so a source cannot set the menu
            // ambience volume to 0 this way.
            if(other.mainMenuAmbientSoundVolume != 0)
                mainMenuAmbientSoundVolume = other.mainMenuAmbientSoundVolume;

            // Decibel caps are copied unconditionally: a source whose maxDB_MUSIC is 0 turns a
            // default of -15 here into 0.
            maxDB_Ruin = other.maxDB_Ruin;
            maxDB_Sky = other.maxDB_Sky;
            maxDB_MUSIC = other.maxDB_MUSIC;
            maxDB_UISFX = other.maxDB_UISFX;
            maxDB_IngameSFX = other.maxDB_IngameSFX;
            maxDB_Voice = other.maxDB_Voice;
            maxDB_Overall = other.maxDB_Overall;
            maxDB_Ground = other.maxDB_Ground;
            maxDB_Vehicle = other.maxDB_Vehicle;
            maxDB_UICLICK = other.maxDB_UICLICK;
            maxDB_Geiger = other.maxDB_Geiger;
            maxDB_Rain = other.maxDB_Rain;
            maxDB_Sandstorm = other.maxDB_Sandstorm;

            // The building, expedition and vehicle distances, radii and volumes, plus the fade-in
            // time, are likewise taken as they are, with no unset check.
            buildingDetectRadius = other.buildingDetectRadius;
            buildingAmbientMinDistance = other.buildingAmbientMinDistance;
            buildingAmbientMaxDistance = other.buildingAmbientMaxDistance;
            buildingAmbientVolume = other.buildingAmbientVolume;
            buildingAnimationVolume = other.buildingAnimationVolume;

            expeditionSoundMinDistance = other.expeditionSoundMinDistance;
            expeditionSoundMaxDistance = other.expeditionSoundMaxDistance;

            soundOptionFadeInTime = other.soundOptionFadeInTime;

            vehicleDetectRadius = other.vehicleDetectRadius;
            vehicleMinDistance = other.vehicleMinDistance;
            vehicleMaxDistance = other.vehicleMaxDistance;

            skyAudioZoomLowerEqual = other.skyAudioZoomLowerEqual;
            groundAudioZoomHigherEqual = other.groundAudioZoomHigherEqual;
            fadeTimeEnvironmentSound = other.fadeTimeEnvironmentSound;
        }
    }
}
