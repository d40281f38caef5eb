/*
 * Holds the start resources for each difficulty, the claim zone costs, the shortage buckets and
 * the resource ID mappings, and merges a mod's settings into them. Shortage buckets are appended.
 * The ID mappings are passed to their own ApplyFrom. Each array is replaced only when the incoming
 * array is non-null and non-empty, so an empty array in a mod keeps the current values.
 */
using System.Collections.Generic;
using Data;
using UnityEngine;
using UnityEngine.Serialization;

namespace Modsettings
{
    [System.Serializable]
    public class ResourceSettings
    {

        [Header("Start Resources for a new session on easy difficulty")]
        [FormerlySerializedAs("startResources")]
        public ResourceAmount[] startResourcesEasy;
        
        [FormerlySerializedAs("startResources")]
        public ResourceAmount[] startResourcesMedium;
        
        [FormerlySerializedAs("startResources")]
        public ResourceAmount[] startResourcesHard;

        [Header("Claim Zone Costs")]
        public ResourceAmount[] claimZoneCosts;

        public List<Service.Data.ResourceShortageBucket> resourceShortages = new List<Service.Data.ResourceShortageBucket>();
        [Header("Resource ID Mappings")]
        public Data.ResourceIDMappings resourceID = new Data.ResourceIDMappings();


		public void ApplyFrom(ResourceSettings other)
		{
			// A null argument leaves every field untouched.
			if (other == null)
			{
				return;
			}

			// Buckets are always appended, never replaced, so the same bucket applied twice
			// appears twice.
			if (other.resourceShortages != null)
			{
                this.resourceShortages.AddRange(other.resourceShortages);
			}

			this.resourceID.ApplyFrom(other.resourceID);

            // The array is taken by reference, not copied element by element.
            if (other.startResourcesEasy != null && other.startResourcesEasy.Length > 0)
            {
                this.startResourcesEasy = other.startResourcesEasy;
            }

            if (other.startResourcesMedium != null && other.startResourcesMedium.Length > 0)
            {
                this.startResourcesMedium = other.startResourcesMedium;
            }

            if (other.startResourcesHard != null && other.startResourcesHard.Length > 0)
            {
                this.startResourcesHard = other.startResourcesHard;
            }

            if(other.claimZoneCosts != null && other.claimZoneCosts.Length > 0)
            {
                this.claimZoneCosts = other.claimZoneCosts;
            }
        }
    }
}
