/*
 * Holds the ruin set count and the loot distribution settings, and replaces them with a mod's
 * values. ApplyFrom copies the count and copies both lists into new list objects. It then clamps
 * each distribution entry's maxResourceCount to the number of resources that entry lists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Modsettings
{
	[System.Serializable]
	public class RuinSetSettings
	{
		[Tooltip("RuinSet count spawned in intermediate area")]
		public int ruinSetCount;

		[Tooltip("Resource distribution data per sector")]
		public List<LootPointDistributionData> lootPointDistributionData;

		[Tooltip("List of factor applied to the loot of the loot point, based on the size of the RuinSet. List index = RuinSet size enum")]
		public List<float> lootPointRuinSizeFactors;


		public void ApplyFrom(RuinSetSettings other)
		{
			if (other == null)
			{
				return;
			}
			ruinSetCount = other.ruinSetCount;
			// The new List keeps later edits here from reaching the mod's list. The entries are
			// structs and are copied, but each entry's resourceAmounts list is still shared.
			lootPointDistributionData = new List<LootPointDistributionData>(other.lootPointDistributionData);
			for (int i = 0, count = lootPointDistributionData.Count; i < count; i++)
			{
				LootPointDistributionData data = lootPointDistributionData[i];
				// Example: a maxResourceCount of 5 with 3 listed resources becomes 3, and with 8
				// listed it stays 5. The entry is a struct copy, so it must be written back for
				// the change to stick.
				data.maxResourceCount = Mathf.Min(data.maxResourceCount, data.resourceAmounts.Count);
				lootPointDistributionData[i] = data;
			}
			lootPointRuinSizeFactors = new List<float>(other.lootPointRuinSizeFactors);
		}

		[System.Serializable]
		public struct LootPointDistributionData
		{
			[Tooltip("The minimum number of resources in a LootPoint")]
			public int minResourceCount;

			[Tooltip("The maximum number of resources in a LootPoint")]
			public int maxResourceCount;

			[Tooltip("The possible resources in this sector")]
			public List<LootPointResourceAmount> resourceAmounts;
		}

		[System.Serializable]
		public struct LootPointResourceAmount
		{
			[Tooltip("The resource ID of this resource")]
			[StringIDAttribute(StringIDAttribute.StringIDType.Resource)]
			public int resourceID;

			[Tooltip("The minimum number of resources of this type distributed to one loot point")]
			public int minAmount;

			[Tooltip("The minimum number of resources of this type distributed to one loot point")]
			public int maxAmount;
		}
	}
}
