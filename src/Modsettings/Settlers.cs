/*
 * Holds the tuning for the settler population and merges a mod's settings into it. The tuning
 * covers resource consumption for each difficulty, resource spawning, and the base times, curves
 * and multipliers for birth, growing up, death and corpse vanishing. MergeConsumptionLists
 * combines consumption and spawning per resource ID. It sums rates onto existing entries and
 * clamps them at zero. Every other value is copied from the incoming instance in groups, each
 * gated by an override or overwrite flag on that instance, so fields that aren't flagged keep
 * their current values.
 */
using UnityEngine;
using System.Collections.Generic;
using Data;
using UnityEngine.Serialization;

namespace Modsettings
{
    [System.Serializable]
    public class Settlers
    {

        [Header("Consumption")]
        [Tooltip("the amount of time waited for consumption service(s) to tick (with the accumulated time as input)")]
        public float consumptionTick = 6f;

        [FormerlySerializedAs("resourceConsumption")]
        [Tooltip("Resources automatically consumed in the zone relative to amount of children and adults - on easy difficulty")]
        public List<ResourceConsumption> resourceConsumptionEasy = new List<ResourceConsumption>();

        [FormerlySerializedAs("resourceConsumption")]
        [Tooltip("Resources automatically consumed in the zone relative to amount of children and adults - on medium difficulty")]
        public List<ResourceConsumption> resourceConsumptionMedium = new List<ResourceConsumption>();
        
        [FormerlySerializedAs("resourceConsumption")]
        [Tooltip("Resources automatically consumed in the zone relative to amount of children and adults - on hard difficulty")]
        public List<ResourceConsumption> resourceConsumptionHard = new List<ResourceConsumption>();

        [Tooltip("Resource automatically produced in the zone relative to amount of children and adults")]
        public List<ResourceConsumption> resourceSpawning = new List<ResourceConsumption>();

        [Tooltip("Curve represents the birth speedup factor to the birthBaseTime relative to the amount of adults")]
        public AnimationCurve birthCurve = new AnimationCurve();

        /// <summary>
        /// ApplyFrom never reads these four multipliers on this instance. Only the incoming
        /// instance's values feed radiationBirthrateLUT.
        /// </summary>
        [Tooltip("The multiplier on the bithrate if settler radiation is none for the specific zone. (>1 faster birthrate <1 slower birthrate")]
        public float radiationBirthMultiplierNone = 1f;

        [Tooltip("The multiplier on the bithrate if settler radiation is Low for the specific zone. (>1 faster birthrate <1 slower birthrate")]
        public float radiationBirthMultiplierLow = 0.95f;

        [Tooltip("The multiplier on the bithrate if settler radiation is Medium for the specific zone. (>1 faster birthrate <1 slower birthrate")]
        public float radiationBirthMultiplierMedium = 0.85f;

        [Tooltip("The multiplier on the bithrate if settler radiation is High for the specific zone. (>1 faster birthrate <1 slower birthrate")]
        public float radiationBirthMultiplierHigh = 0.65f;

        /// <summary>
        /// Within this class, only ApplyFrom fills this lookup. It rebuilds it from the incoming
        /// instance's four radiation birth multipliers when overrideBirthData is set.
        /// </summary>
        [HideInInspector]
        public Dictionary<RadiationStrength, float> radiationBirthrateLUT = new Dictionary<RadiationStrength, float>();

        [Tooltip("The threshold when to activate the happines multplier (this threshold or lower)")]
        public float happinessBirthrateThreshold = 0.5f;

        [Tooltip("The multiplier to be applied to the birthrate if the happiness-value <= the threshold")]
        public float happinessBirthrateMultiplier = 0.9f;

        [Tooltip("The threshold when to activate the happines multplier (this threshold or lower)")]
        public float healthBirthrateThreshold = 0.5f;

        [Tooltip("The multiplier to be applied to the birthrate if the health-value is <= the threshold")]
        public float healthBirthrateMultiplier = 0.9f;

        [Tooltip("The time needed for one child to become an adult")]
        public float childToAdultBasetime;

        [Tooltip("Curve represents the speedup to the childToAdultBaseTime relative to the amount of children")]
        public AnimationCurve childToAdultCurve = new AnimationCurve();


        [Tooltip("The time needed for one adult to die if he is the last adult")]
        public float deathBasetime;

        [Tooltip("The time needed for one corpse to vanish")]
        public float autoVanishBasetime;

        [Tooltip("Curve represents the death-rate speedup relative to the amount of adults")]
        public AnimationCurve deathCurve = new AnimationCurve();

        [Tooltip("Curve represents the deathrate-multiplier relative to the radiation-value")]
        public AnimationCurve radiationDeathSpeedup = new AnimationCurve();

        [Tooltip("'Child Death'-timer base time")]
        public float deathChildBasetime;

        [Tooltip("Curve represents the child death-rate speedup relative to the amount of children")]
        public AnimationCurve deathChildCurve = new AnimationCurve();

        [Tooltip("Curve represents the child deathrate-multiplier relative to the radiation-value")]
        public AnimationCurve radiationChildDeathSpeedup = new AnimationCurve();

        [Tooltip("Rate to auto vanish corpse")]
        public AnimationCurve autoVanishCorpseCurve = new AnimationCurve();		
	
        /// <summary>
        /// Gates the whole birth group in ApplyFrom: the base time, the curve, the radiation lookup
        /// and both threshold/multiplier pairs for happiness and health.
        /// </summary>
        [Header("Birth")]
        public bool overrideBirthData;

        public float birthBasetime;

        /// <summary>
        /// Gates childToAdultBasetime and childToAdultCurve together.
        /// </summary>
        [Header("ChildToAdult")]
        public bool overrideChildToAdultData;

        /// <summary>
        /// Gates only deathBasetime and deathCurve. The sickness multiplier and the radiation
        /// speedup have their own flags, so a mod can change either one without touching the base
        /// time or curve.
        /// </summary>
        [Header("Death adults")]
        public bool overrideDeathData;

        [Tooltip("factor to speedup death rate on full progressed sickness. (e.g. 2 = double the speed) ")]
        public float sicknessDeathMultiplier;
        public bool overwriteSicknessDeathMultiplier;

        public bool overwriteRadiationDeathSpeedup;


        /// <summary>
        /// Gates only deathChildBasetime and deathChildCurve. The child sickness multiplier and the
        /// child radiation speedup are flagged separately.
        /// </summary>
        [Header("Death children")]
        public bool overrideChildDeathData;

        [Tooltip("factor to speedup death child rate on full progressed sickness. (e.g. 2 = double the speed) ")]
        public float sicknessChildDeathMultiplier;
        public bool overwriteChildSicknessDeathMultiplier;

        public bool overwriteChildRadiationDeathSpeedup;

        /// <summary>
        /// Gates autoVanishBasetime and autoVanishCorpseCurve together.
        /// </summary>
        [Header("CorpseAutoVanish")]
        public bool overrideAutoVanishData;

        public void ApplyFrom(Settlers other)
        {

            // Each list is merged only when the incoming list is non-null. The destination lists
            // start as empty lists from their initializers.
            if (other.resourceConsumptionEasy != null)
            {
                MergeConsumptionLists(this.resourceConsumptionEasy, other.resourceConsumptionEasy);
            }

            if (other.resourceConsumptionMedium != null)
            {
                MergeConsumptionLists(this.resourceConsumptionMedium, other.resourceConsumptionMedium);
            }

            if (other.resourceConsumptionHard != null)
            {
                MergeConsumptionLists(this.resourceConsumptionHard, other.resourceConsumptionHard);
            }

            if (other.resourceSpawning != null)
            {
                MergeConsumptionLists(this.resourceSpawning, other.resourceSpawning);
            }

            if (other.overrideBirthData)
            {
                this.birthBasetime = other.birthBasetime;
                // Curves are taken by reference, so this instance and the incoming one share the
                // same AnimationCurve objects afterwards.
                this.birthCurve = other.birthCurve;
                // A new dictionary is built on each override, so the lookup then holds exactly the
                // four strength keys with the incoming values, and anything set before is dropped.
                this.radiationBirthrateLUT = new Dictionary<RadiationStrength, float>()
                {
                    { RadiationStrength.None, other.radiationBirthMultiplierNone },
                    { RadiationStrength.Low, other.radiationBirthMultiplierLow },
                    { RadiationStrength.Medium, other.radiationBirthMultiplierMedium },
                    { RadiationStrength.High, other.radiationBirthMultiplierHigh },
                };
                this.happinessBirthrateMultiplier = other.happinessBirthrateMultiplier;
                this.happinessBirthrateThreshold = other.happinessBirthrateThreshold;
                this.healthBirthrateMultiplier = other.healthBirthrateMultiplier;
                this.healthBirthrateThreshold = other.healthBirthrateThreshold;
            }

            if (other.overrideChildToAdultData)
            {
                this.childToAdultBasetime = other.childToAdultBasetime;
                this.childToAdultCurve = other.childToAdultCurve;
            }

            if (other.overrideDeathData)
            {
                this.deathBasetime = other.deathBasetime;
                this.deathCurve = other.deathCurve;
            }

            if (other.overrideAutoVanishData)
            {
                this.autoVanishBasetime = other.autoVanishBasetime;
                this.autoVanishCorpseCurve = other.autoVanishCorpseCurve;
            }

            if(other.overwriteSicknessDeathMultiplier)
            {
                this.sicknessDeathMultiplier = other.sicknessDeathMultiplier;
            }

            if(other.overwriteRadiationDeathSpeedup)
            {
                this.radiationDeathSpeedup = other.radiationDeathSpeedup;
            }

            if (other.overrideChildDeathData)
            {
                this.deathChildBasetime = other.deathChildBasetime;
                this.deathChildCurve = other.deathChildCurve;
            }

            if(other.overwriteChildSicknessDeathMultiplier)
            {
                this.sicknessChildDeathMultiplier = other.sicknessChildDeathMultiplier;
            }

            if(other.overwriteChildRadiationDeathSpeedup)
            {
                this.radiationChildDeathSpeedup = other.radiationChildDeathSpeedup;
            }
        }

        /// <summary>
        /// Walks the incoming entries in order. An entry whose resource ID is not yet in
        /// destination is appended, with negative rates raised to 0. A matching entry has the
        /// incoming rates added to it, and each sum is floored at 0. Because destination is updated
        /// as it goes, two incoming entries with the same ID are both folded into one destination
        /// entry.
        /// </summary>
        private void MergeConsumptionLists(List<ResourceConsumption> destination, List<ResourceConsumption> newData)
        {
            for (int i = 0, count = newData.Count; i < count; i++)
            {
                ResourceConsumption input = newData[i];

                int resourceIndex = this.FindConsumptionByResource(destination, input.resourceID);

                if (resourceIndex == -1)
                {
                    // Example: a new incoming entry with child −0.2 and adult 0.5 is stored as
                    // child 0 and adult 0.5.
                    if (input.childAmountPerSecond < 0.0f)
                    {
                        input.childAmountPerSecond = 0.0f;
                    }
                    if (input.adultAmountPerSecond < 0.0f)
                    {
                        input.adultAmountPerSecond = 0.0f;
                    }

                    destination.Add(input);
                }
                else
                {
                    ResourceConsumption existing = destination[resourceIndex];

                    // Example: an existing adult rate of 0.3 plus an incoming −0.5 gives max(0,
                    // −0.2) = 0. A mod can therefore lower a rate or zero it, but never make it
                    // negative.
                    float adultConsumption = Mathf.Max(0.0f, existing.adultAmountPerSecond + input.adultAmountPerSecond);
                    float childConsumption = Mathf.Max(0.0f, existing.childAmountPerSecond + input.childAmountPerSecond);

                    existing.adultAmountPerSecond = adultConsumption;
                    existing.childAmountPerSecond = childConsumption;
                    // Writing the local back into the list stores the summed rates. For a
                    // value-type element, editing only the local would leave the list unchanged.
                    destination[resourceIndex] = existing;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first index whose resourceID matches, or −1 when none
        /// matches. The list is not assumed to be sorted.
        /// </summary>
        private int FindConsumptionByResource(List<ResourceConsumption> input, int resourceId)
        {
            for (int i = 0, count = input.Count; i < count; i++)
            {
                if (input[i].resourceID == resourceId)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
