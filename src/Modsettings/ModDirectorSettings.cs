/*
 * Holds the director's check intervals and per-event tuning, and merges a mod's settings into them
 * according to the incoming overrideMode. Replace copies values, while Add and Remove shift them
 * by the incoming values. The nested event-settings operators + and - modify their left operand
 * and return it, so += and -= in Add and Remove change the existing objects in place. Replace
 * therefore builds fresh copies, which keeps later merges from reaching the source's objects. The
 * Get methods turn curves and difficulty factors into multipliers.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Modsettings
{
    [System.Serializable]
    public class ModDirectorSettings : ModSettingsBase<ModDirectorSettings>
    {
        /// <summary>
        /// Dispatches on the incoming overrideMode, not this instance's. Any value other than
        /// Replace, Add or Remove leaves this instance unchanged.
        /// </summary>
        public override void ApplyFrom(ModDirectorSettings other)
        {
            switch (other.overrideMode)
            {
                default:
                    break;
                case OverrideMode.Replace:
                    Replace(ref other);
                    break;
                case OverrideMode.Add:
                    Add(ref other);
                    break;
                case OverrideMode.Remove:
                    Remove(ref other);
                    break;
            }
        }

        /// <summary>
        /// Intervals and catastropheFrequencyFactors are value types, so they are copied. Event
        /// settings go through copy constructors so a later += or -= here cannot modify other's
        /// objects, though the AnimationCurve references stay shared. All four event settings on
        /// other must be non-null.
        /// </summary>
        private void Replace(ref ModDirectorSettings other)
        {
            catastropheWeatherCheckInterval = other.catastropheWeatherCheckInterval;
            catastropheNonWeatherCheckInterval = other.catastropheNonWeatherCheckInterval;
            catastropheFrequencyFactors = other.catastropheFrequencyFactors;
            positiveEventCheckInterval = other.positiveEventCheckInterval;
            safetyNetEventCheckInterval = other.safetyNetEventCheckInterval;

            rainEventSettings = new BasicEventSettings(other.rainEventSettings);
            droughtEventSettings = new BasicEventSettings(other.droughtEventSettings);

            radiationEventSettings = new RadiationEventSettings(other.radiationEventSettings);
            sicknessEventSettings = new SicknessEventSettings(other.sicknessEventSettings);
        }

        /// <summary>
        /// Vector2Int adds per component: (500, 1000) plus (100, -200) gives (600, 800). The
        /// event-settings operators modify this instance's objects in place and replace their
        /// curves with other's. The frequency factors are summed field by field directly on the
        /// struct field.
        /// </summary>
        private void Add(ref ModDirectorSettings other)
        {
            catastropheWeatherCheckInterval += other.catastropheWeatherCheckInterval;
            catastropheNonWeatherCheckInterval += other.catastropheNonWeatherCheckInterval;
            positiveEventCheckInterval += other.positiveEventCheckInterval;
            safetyNetEventCheckInterval += other.safetyNetEventCheckInterval;

            rainEventSettings += other.rainEventSettings;
            droughtEventSettings += other.droughtEventSettings;
            radiationEventSettings += other.radiationEventSettings;
            sicknessEventSettings += other.sicknessEventSettings;

            catastropheFrequencyFactors.easy += other.catastropheFrequencyFactors.easy;
            catastropheFrequencyFactors.medium += other.catastropheFrequencyFactors.medium;
            catastropheFrequencyFactors.hard += other.catastropheFrequencyFactors.hard;
        }

        /// <summary>
        /// Mirror of Add, and values are not clamped: (450, 750) minus (500, 500) gives (-50, 250).
        /// The event-settings operators still replace curves with other's.
        /// </summary>
        private void Remove(ref ModDirectorSettings other)
        {
            catastropheWeatherCheckInterval -= other.catastropheWeatherCheckInterval;
            catastropheNonWeatherCheckInterval -= other.catastropheNonWeatherCheckInterval;
            positiveEventCheckInterval -= other.positiveEventCheckInterval;
            safetyNetEventCheckInterval -= other.safetyNetEventCheckInterval;

            rainEventSettings -= other.rainEventSettings;
            droughtEventSettings -= other.droughtEventSettings;
            radiationEventSettings -= other.radiationEventSettings;
            sicknessEventSettings -= other.sicknessEventSettings;

            catastropheFrequencyFactors.easy -= other.catastropheFrequencyFactors.easy;
            catastropheFrequencyFactors.medium -= other.catastropheFrequencyFactors.medium;
            catastropheFrequencyFactors.hard -= other.catastropheFrequencyFactors.hard;
        }

        /// <summary>
        /// Season is divided by maxRadiationSeason, clamped to [0, 1] and sampled on the curve, so
        /// seasons past the maximum keep the curve's end value. Example: season 3 with maximum 6
        /// samples at 0.5; a curve value of 0.4, medium factor 1.5 and global factor 2 give 1.2.
        /// Difficulties other than Easy, Medium and Hard keep factor 1.
        /// </summary>
        public float GetTargetRadiationForTimeAndDifficulty(float season, Data.DifficultyOrOff difficulty, float globalRadiationFactor)
        {
            float normalizedTime = Mathf.Clamp01(season / radiationEventSettings.maxRadiationSeason);
            float baseTarget = radiationEventSettings.radiationTargetForPlayTime.Evaluate(normalizedTime);
            float factor = 1.0f;

            switch (difficulty)
            {
                case Data.DifficultyOrOff.Easy:
                    factor = radiationEventSettings.difficultyFactors.easy;
                    break;
                case Data.DifficultyOrOff.Medium:
                    factor = radiationEventSettings.difficultyFactors.medium;
                    break;
                case Data.DifficultyOrOff.Hard:
                    factor = radiationEventSettings.difficultyFactors.hard;
                    break;
            }

            return baseTarget * factor * globalRadiationFactor;
        }

        /// <summary>
        /// Health is clamped to [0, 1] before sampling, and a negative curve result becomes 0. The
        /// result can be negative only through a negative difficulty factor. Example: health 0.8
        /// with curve value 0.6 and hard factor 1.5 gives 0.9. The too-many-corpses multiplier is
        /// not applied here.
        /// </summary>
        public float GetSicknessDurationMultiplicatorForSettlerHealthAndDifficulty(float health, Data.DifficultyOrOff difficulty)
        {
            float baseMultiplicator = Mathf.Max(0, sicknessEventSettings.settlerHealthDurationFactor.Evaluate(Mathf.Clamp01(health)));
            float factor = 1.0f;

            switch (difficulty)
            {
                case Data.DifficultyOrOff.Easy:
                    factor = sicknessEventSettings.difficultyFactors.easy;
                    break;
                case Data.DifficultyOrOff.Medium:
                    factor = sicknessEventSettings.difficultyFactors.medium;
                    break;
                case Data.DifficultyOrOff.Hard:
                    factor = sicknessEventSettings.difficultyFactors.hard;
                    break;
            }

            return baseMultiplicator * factor;
        }

        /// <summary>
        /// Session frequencies Low, Medium and High reuse the easy, medium and hard slots. Any
        /// other Amount returns the neutral factor 1.
        /// </summary>
        public float GetFrequencyFactor(Data.Amount frequency)
        {
            switch (frequency)
            {
                case Data.Amount.High:
                    return catastropheFrequencyFactors.hard;
                case Data.Amount.Medium:
                    return catastropheFrequencyFactors.medium;
                case Data.Amount.Low:
                    return catastropheFrequencyFactors.easy;
                default:
                    return 1.0f;
            }
        }

        [Tooltip("The interval (min/max times in seconds) how often the director checks for the possibility to trigger a weather catastrophe. Multiplied by catastropheFrequenceFactor for the setting chosen in the SessionOptions")]
        public Vector2Int catastropheWeatherCheckInterval = new Vector2Int(500, 1000);
        [Tooltip("The interval (min/max times in seconds) how often the director checks for the possibility to trigger a non-weather catastrophe. Multiplied by catastropheFrequenceFactor for the setting chosen in the SessionOptions")]
        public Vector2Int catastropheNonWeatherCheckInterval = new Vector2Int(450, 750);
        [Tooltip("The interval (min/max times in seconds) how often the director checks for the possibility to trigger a positive event (e.g. rain)")]
        public Vector2Int positiveEventCheckInterval = new Vector2Int(450, 750);
        [Tooltip("The interval (min/max times in seconds) how often the director checks to trigger a safety net missions")]
        public Vector2Int safetyNetEventCheckInterval = new Vector2Int(10, 10);
        /// <summary>
        /// A struct field, so Add and Remove change its members in place. It has no initializer, so
        /// each factor starts at 0 unless serialized data sets it.
        /// </summary>
        [Tooltip("Factors influencing the frequency at which catastrophes will occur (multiplied with the *CheckInterval ranges above). SessionOptions for Low, Medium and High map to DifficultyFactors values for Easy, Medium and Hard")]
        public BasicEventSettings.DifficultyFactors catastropheFrequencyFactors;
        [Tooltip("Settings for rain events. The EventSettings' difficultyFactors influence the length of rain events")]
        public BasicEventSettings rainEventSettings;
        [Tooltip("Settings for drought events. The EventSettings' difficultyFactors influence the length of droughts")]
        [FormerlySerializedAs("drought")]
        public BasicEventSettings droughtEventSettings;
        [Tooltip("Settings for radiation events. The EventSettings' difficultyFactors influence scaling of the curve")]
        public RadiationEventSettings radiationEventSettings;
        [Tooltip("Settings for sickness events. The EventSettings' difficultyFactors influence scaling of the curve")]
        public SicknessEventSettings sicknessEventSettings;

        /// <summary>
        /// Base event tuning: trigger minimum, length cap and difficulty factors. Its operators
        /// modify the left operand.
        /// </summary>
        [System.Serializable]
        public class BasicEventSettings
        {
            public BasicEventSettings()
            {
            }

            /// <summary>
            /// difficultyFactors is a struct, so this copy is independent. other must be non-null.
            /// </summary>
            public BasicEventSettings(BasicEventSettings other)
            {
                minTriggerEventDurationInSeconds = other.minTriggerEventDurationInSeconds;
                maxEventLengthInSeconds = other.maxEventLengthInSeconds;
                difficultyFactors = other.difficultyFactors;
            }

            /// <summary>
            /// Adds right into left and returns left itself, so a + b changes a. Callers needing a
            /// separate object must copy first, as Replace does. Example: easy 1.0 plus 0.25 leaves
            /// left's easy at 1.25.
            /// </summary>
            public static BasicEventSettings operator +(BasicEventSettings left, BasicEventSettings right)
            {
                left.minTriggerEventDurationInSeconds += right.minTriggerEventDurationInSeconds;
                left.maxEventLengthInSeconds += right.maxEventLengthInSeconds;

                left.difficultyFactors.easy += right.difficultyFactors.easy;
                left.difficultyFactors.medium += right.difficultyFactors.medium;
                left.difficultyFactors.hard += right.difficultyFactors.hard;

                return left;
            }

            /// <summary>
            /// Same in-place pattern as +: left is reduced by right and returned.
            /// </summary>
            public static BasicEventSettings operator -(BasicEventSettings left, BasicEventSettings right)
            {
                left.minTriggerEventDurationInSeconds -= right.minTriggerEventDurationInSeconds;
                left.maxEventLengthInSeconds -= right.maxEventLengthInSeconds;

                left.difficultyFactors.easy -= right.difficultyFactors.easy;
                left.difficultyFactors.medium -= right.difficultyFactors.medium;
                left.difficultyFactors.hard -= right.difficultyFactors.hard;

                return left;
            }

            [System.Serializable]
            public struct DifficultyFactors
            {
                public float easy;
                public float medium;
                public float hard;
            }

            [Tooltip("The minimum length the event has to last (in seconds, as calculated by the director) that is needed for the event to be triggered")]
            public int minTriggerEventDurationInSeconds;
            [Tooltip("The maximum length (in seconds) the event will last. The length calculated by the director will be capped at this value")]
            public int maxEventLengthInSeconds;

            public DifficultyFactors difficultyFactors;

            /// <summary>
            /// Same mapping as the director's Get methods; any value other than Easy, Medium or
            /// Hard yields 1.
            /// </summary>
            public float GetDifficultyFactor(Data.DifficultyOrOff difficulty)
            {
                switch (difficulty)
                {
                    case Data.DifficultyOrOff.Hard:
                        return difficultyFactors.hard;
                    case Data.DifficultyOrOff.Medium:
                        return difficultyFactors.medium;
                    case Data.DifficultyOrOff.Easy:
                        return difficultyFactors.easy;
                    default:
                        return 1.0f;
                }
            }
        }

        [System.Serializable]
        public class RadiationEventSettings : BasicEventSettings
        {
            public RadiationEventSettings()
            {
            }

            /// <summary>
            /// The curve reference is shared with other, not cloned.
            /// </summary>
            public RadiationEventSettings(RadiationEventSettings other) : base(other)
            {
                radiationTargetForPlayTime = other.radiationTargetForPlayTime;
                maxRadiationSeason = other.maxRadiationSeason;
                radiationStormIncrementRate = other.radiationStormIncrementRate;
                zoneRadiationAmountRandomization = other.zoneRadiationAmountRandomization;
            }

            /// <summary>
            /// The base operator is called only for its effect on left; its result is the same
            /// object and is discarded. The curve is replaced by right's, while season length and
            /// storm rate are summed. Example: maxRadiationSeason 6 plus 2 gives 8.
            /// </summary>
            public static RadiationEventSettings operator +(RadiationEventSettings left, RadiationEventSettings right)
            {
                _ = (BasicEventSettings)left + (BasicEventSettings)right;

                left.radiationTargetForPlayTime = right.radiationTargetForPlayTime;
                left.maxRadiationSeason += right.maxRadiationSeason;
                left.radiationStormIncrementRate += right.radiationStormIncrementRate;

                return left;
            }

            /// <summary>
            /// The curve is taken from right here too, even when subtracting.
            /// zoneRadiationAmountRandomization is not included in merging.
            /// </summary>
            public static RadiationEventSettings operator -(RadiationEventSettings left, RadiationEventSettings right)
            {
                // The base fields are reduced in place first. Example: radiationStormIncrementRate
                // 0.01 minus 0.005 leaves 0.005.
                _ = (BasicEventSettings)left - (BasicEventSettings)right;

                left.radiationTargetForPlayTime = right.radiationTargetForPlayTime;
                left.maxRadiationSeason -= right.maxRadiationSeason;
                left.radiationStormIncrementRate -= right.radiationStormIncrementRate;

                return left;
            }

            [Tooltip("The curve defining the amount of radiation the director should try to achieve. The curve is normalized, ie. both x and y axes should only\r\ncontain values within [0;1]. The scaling is done using separate values: the difficultyValueFactors (y) and difficultyTimeFactors (x) from\r\nthe radiation EventSettings and the maxRadiationSeason below.")]
            public AnimationCurve radiationTargetForPlayTime;
            [Tooltip("The season the director should try to reach the 'maximum intensity'. currentGameTime / maxRadiationSeason determines where the curve will\r\nbe sampled, ie. when the game starts, the curve will be sampled at time 0 (the leftmost position), when the game time reaches the given\r\nvalue, the curve will be sampled at time 1 (the rightmost position).")]
            public float maxRadiationSeason;
            [Tooltip("The rate at which the zone radiation increases during a radiation storm (in units per Minute). A value of 0.01 (1%) is an increase of 1% per minute.\r\nLarger values will result in shorter, more 'intense' radiation storms, smaller values will make events longer.")]
            public float radiationStormIncrementRate = 0.01f;
            [Tooltip("For sector events, the radiation amount (rate) varies per zone. This is the percentage by which the amount may differ from the calculated target value (0.01 means 1% above and below the calculated value)"), Range(0.0f, 1.0f)]
            public float zoneRadiationAmountRandomization = 0.02f;
        }

        [System.Serializable]
        public class SicknessEventSettings : BasicEventSettings
        {
            public SicknessEventSettings()
            {
            }

            /// <summary>
            /// The curve reference is shared with other, not cloned.
            /// </summary>
            public SicknessEventSettings(SicknessEventSettings other) : base(other)
            {
                settlerHealthDurationFactor = other.settlerHealthDurationFactor;
                tooManyCorpsesThreshold = other.tooManyCorpsesThreshold;
                tooManyCorpsesMultiplier = other.tooManyCorpsesMultiplier;
            }

            /// <summary>
            /// The base part is summed in place and the curve is taken from right. The threshold
            /// and multiplier are summed: threshold 0.5 plus 0.1 gives 0.6.
            /// </summary>
            public static SicknessEventSettings operator +(SicknessEventSettings left, SicknessEventSettings right)
            {
                _ = (BasicEventSettings)left + (BasicEventSettings)right;

                left.settlerHealthDurationFactor = right.settlerHealthDurationFactor;
                left.tooManyCorpsesThreshold += right.tooManyCorpsesThreshold;
                left.tooManyCorpsesMultiplier += right.tooManyCorpsesMultiplier;

                return left;
            }

            /// <summary>
            /// Like the radiation operator, this also takes right's curve when subtracting.
            /// Example: multiplier 1.25 minus 0.25 leaves 1.0.
            /// </summary>
            public static SicknessEventSettings operator -(SicknessEventSettings left, SicknessEventSettings right)
            {
                _ = (BasicEventSettings)left - (BasicEventSettings)right;

                left.settlerHealthDurationFactor = right.settlerHealthDurationFactor;
                left.tooManyCorpsesThreshold -= right.tooManyCorpsesThreshold;
                left.tooManyCorpsesMultiplier -= right.tooManyCorpsesMultiplier;

                return left;
            }

            [Tooltip("The curve determines how long a sickness will be depending on the settlement's health. Higher health -> shorter sickness.\r\nX-axis should not exceed [0;1] as this is the range the settlement health is in. other values will simply be ignored. the Y-axis values\r\nwill be clamped to 0 during evaluation as negative values don't make sense here. the positive range is unrestricted.")]
            public AnimationCurve settlerHealthDurationFactor;
            [Tooltip("The threshold is compared to the relation of corpses / alive settlers. If the relation is greater than the threshold, the 'tooManyCorpsesMultiplier' will be applied to the sickness duration")]
            public float tooManyCorpsesThreshold = 0.5f;
            [Tooltip("If a settlement has too many corpses compared to alive settler, this multiplier will be applied to the sickness duration (a value of 1 will be used if there are not too many corpses).")]
            public float tooManyCorpsesMultiplier = 1.25f;
        }
    }
}
