/*
 * Holds the radiation tuning for settlers and merges a mod's values into it. Resource buffs are
 * replaced or appended depending on the incoming instance's overwriteResourceBuffs. The
 * thresholds, the reduction rate and the contamination factor are each copied only when the
 * incoming instance sets the matching overwrite flag. Fields whose flag is off keep their current
 * values.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Modsettings
{
	[System.Serializable]
	public class Radiation
	{
		[System.Serializable]
		public struct AntiRadiationResources
		{
			[Tooltip("The resource that will change the overall effect of the radiation")]
			[StringIDAttribute(StringIDAttribute.StringIDType.Resource)]
			public int resourceID;
			[Tooltip("How much the resource affects the overall effect of radiation on settlers. Use a negative value to INCREASE the overall effect (makes things worse). Range -1 to 1 make the most sense. i.e. 0.1 will REDUCE the radiation effect by 10% and -0.1 will INCREASE the effect by 10%")]
			public float radiationEffectReduction;
		}

		[System.Serializable]
		public struct RadiationFactors
		{
			[Tooltip("If radiation reaches this value, radiation is considered \"Low\". Range 0-1")]
			public float low;

			[Tooltip("If radiation reaches this value, radiation is considered \"Medium\". Range 0-1")]
			public float medium;

			[Tooltip("If radiation reaches this value, radiation is considered \"High\". Range 0-1")]
			public float high;
		}

		[Tooltip("Overwrite (true) or append resource buffs (false)?")]
		public bool overwriteResourceBuffs;

		[Tooltip("If true, radiation factors will be used. Otherwise they are ignored and use the factors from the default game")]
		public bool overwriteRadiationFactors;

		[Tooltip("These resource buffs will reduce (or increase, if you are evil...) the overall effect of the radiation")]
		public List<AntiRadiationResources> resourceBuffs = new List<AntiRadiationResources>();

		[Tooltip("Rate to control how fast settlers get contaminated by environmental radiation")]
		public float settlerContaminationRateFactor = 1.0f;

		[Tooltip("Defines when radiation is considered \"low\", \"medium\" and \"high\"")]
		public RadiationFactors radiationFactors;

		[Tooltip("Defines how fast settler radiation is reduced, once protection (clothing) gives full protection against the current zone radiation.\r\n\t\t i.e. if zone radiation is 50% and protection is also 50%, then settler radiation is reduced by the given value.\r\n\t\tIf this value is < 0, settler radiation will be INCREASED if there is enough protection. Probably not what you want, but it can be done ;)")]
		public float settlerRadiationReductionPerMinute = 0.1f;

        /// <summary>
        /// ApplyFrom copies settlerContaminationRateFactor only when the incoming instance sets
        /// this flag. The flag has no tooltip.
        /// </summary>
        public bool overwriteSettlerContaminationRateFactor;

        [Tooltip("If true, the given settlerRadiationReduction will be used. Otherwise it is ignored and the value from the base-game will be used")]        
		public bool overWriteSettlerRadiationReduction;

		public void ApplyFrom(Radiation other)
		{
			// A null incoming buff list is skipped entirely, so it neither clears nor extends the
			// current buffs, whatever the overwrite flag says.
			if (other.resourceBuffs != null)
			{
				if (other.overwriteResourceBuffs)
				{
					// Clearing and then refilling keeps this instance's own list object instead of
					// sharing the incoming one, so later appends here don't change the mod's data.
					resourceBuffs.Clear();
					resourceBuffs.AddRange(other.resourceBuffs);
				}
				else
				{
					resourceBuffs.AddRange(other.resourceBuffs);
				}
			}
			if (other.overwriteRadiationFactors)
			{
				// The whole struct is copied, so the low, medium and high thresholds are replaced
				// together.
				radiationFactors = other.radiationFactors;
			}
			if (other.overWriteSettlerRadiationReduction)
			{
				settlerRadiationReductionPerMinute = other.settlerRadiationReductionPerMinute;
			}
			if (other.overwriteSettlerContaminationRateFactor)
			{
				settlerContaminationRateFactor = other.settlerContaminationRateFactor;
			}			
		}
	}
}
