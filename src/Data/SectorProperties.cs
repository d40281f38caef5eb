/*
 * Describes how a sector's zones and points of interest are generated: counts of zones lacking
 * scrap, trees or water, POI settings, allowed or forced resources and soil types, mutual
 * exclusion groups and unlock events. Add and Remove layer one set of properties onto another or
 * take it off again. They sum or subtract the counts and take set unions or differences of the
 * arrays through AddInternal, RemoveInternal and HashSetToArray. GetExcludedValues turns the
 * exclusion groups into the set of values a given value rules out on the same zone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using StringIDType = StringIDAttribute.StringIDType;

namespace Data
{
    [System.Serializable]
    public struct SectorProperties
    {
        #region zone settings
        [Min(0)] public int zonesWithoutScrap;
        [Min(0)] public int zonesWithoutTrees;
        [Min(0)] public int zonesWithoutWater;
        #endregion


        #region POI settings
        [StringID(StringIDType.IngameRuinSet)]
        [Tooltip("List of necessary POIs for this Sector in the intermediate area, this poi will be placed Unqiue for this Sector.")]
        public int[] necessaryIAPois;

        [Min(0)]
        [Tooltip("Count of POIs inside this Sector, the real result could be vary in some cases.")]
        public int intermediateAreaPoiCount; // how many POIs spawn in the intermediate area

        [Tooltip("If this is enabled, the Spawned POIs can picked multiple Times if the count isnt reached yet.")]
        public bool allowDuplicates;
        #endregion


        #region zone allowed / forbidden contents
        [StringID(StringIDType.Resource)]
        [FormerlySerializedAs("allowResources")]
        public int[] allowedSlotResources;

        [Tooltip("Every list is a mutual exclusion group. Entries in each group exclude each other from being spawned on the same zone (ie. if one of the resources of one group was already spawned on a zone, no other resource from the same group will be)")]
        public MutualExclusionGroup[] mutuallyExclusiveResourcesPerZone;

        public EZ2EnumPool.SoilType[] allowedSoilTypes;
        public EZ2EnumPool.SoilType[] forceSoilTypeForAllZones;
        
        [Tooltip("Every list is a mutual exclusion group. Entries in each group exclude each other from being spawned on the same zone (ie. if one of the soil types of one group was already spawned on a zone, no other soil type from the same group will be)")]
        public MutuallyExclusiveSoilTypeGroup[] mutuallyExclusiveSoilTypesPerZone;
        
        public ZoneUnlockEventData[] zoneUnlockEvents;
        #endregion
        
        /// <summary>
        /// Counts are summed without clamping. Each array becomes the union of both sides with
        /// duplicates dropped: [1, 2] plus [2, 3] gives 1, 2 and 3. allowDuplicates is left as it
        /// is. Arrays are rebuilt from a HashSet, so their element order afterwards is not
        /// guaranteed.
        /// </summary>
        public void Add(SectorProperties other)
        {
            this.zonesWithoutScrap += other.zonesWithoutScrap;
            this.zonesWithoutTrees += other.zonesWithoutTrees;
            this.zonesWithoutWater += other.zonesWithoutWater;
            this.intermediateAreaPoiCount += other.intermediateAreaPoiCount;
            this.AddInternal(ref this.allowedSlotResources, other.allowedSlotResources);
            this.AddInternal(ref this.allowedSoilTypes, other.allowedSoilTypes);
            // MutualExclusionGroup and MutuallyExclusiveSoilTypeGroup are classes that do not
            // override Equals, so union and difference match them by reference, not by contents.
            this.AddInternal(ref this.mutuallyExclusiveResourcesPerZone, other.mutuallyExclusiveResourcesPerZone);
            this.AddInternal(ref this.forceSoilTypeForAllZones, other.forceSoilTypeForAllZones);
            this.AddInternal(ref this.zoneUnlockEvents, other.zoneUnlockEvents);
            this.AddInternal(ref this.necessaryIAPois, other.necessaryIAPois);
            this.AddInternal(ref this.mutuallyExclusiveSoilTypesPerZone, other.mutuallyExclusiveSoilTypesPerZone);
        }

        /// <summary>
        /// Counts are subtracted and clamped at 0, so 3 minus 5 zones without scrap gives 0. Each
        /// array loses every value present in other. Removing after Add does not always restore the
        /// earlier state, because collapsed duplicates and clamped counts are not recovered.
        /// </summary>
        public void Remove(SectorProperties other)
        {
            this.zonesWithoutScrap = UnityEngine.Mathf.Max(0, this.zonesWithoutScrap - other.zonesWithoutScrap);
            this.zonesWithoutTrees = UnityEngine.Mathf.Max(0, this.zonesWithoutTrees - other.zonesWithoutTrees);
            this.zonesWithoutWater = UnityEngine.Mathf.Max(0, this.zonesWithoutWater - other.zonesWithoutWater);
            this.intermediateAreaPoiCount = UnityEngine.Mathf.Max(0, this.intermediateAreaPoiCount - other.intermediateAreaPoiCount);
            this.RemoveInternal(ref this.allowedSlotResources, other.allowedSlotResources);
            this.RemoveInternal(ref this.allowedSoilTypes, other.allowedSoilTypes);
            this.RemoveInternal(ref this.mutuallyExclusiveResourcesPerZone, other.mutuallyExclusiveResourcesPerZone);
            this.RemoveInternal(ref this.forceSoilTypeForAllZones, other.forceSoilTypeForAllZones);
            this.RemoveInternal(ref this.zoneUnlockEvents, other.zoneUnlockEvents);
            this.RemoveInternal(ref this.necessaryIAPois, other.necessaryIAPois);
            this.RemoveInternal(ref this.mutuallyExclusiveSoilTypesPerZone, other.mutuallyExclusiveSoilTypesPerZone);
        }

        /// <summary>
        /// The existing array is copied into a new HashSet. A null array on either side, such as
        /// in a fresh slot that ModSectorProperties adds, is treated as empty.
        /// </summary>
        void AddInternal<T>(ref T[] thisList, T[] otherList)
        {
            var newSet = thisList != null ? new HashSet<T>(thisList) : new HashSet<T>();
            var otherCount = otherList != null ? otherList.Length : 0;
            for (int i = 0; i < otherCount; ++i)
            {
                newSet.Add(otherList[i]);
            }

            thisList = HashSetToArray(newSet);
        }

        /// <summary>
        /// thisList must not be null, since the HashSet constructor rejects a null collection; a
        /// null otherList removes nothing.
        /// </summary>
        void RemoveInternal<T>(ref T[] thisList, T[] otherList)
        {
            var newSet = new HashSet<T>(thisList);
            var otherCount = otherList != null ? otherList.Length : 0;
            for (int i = 0; i < otherCount; ++i)
            {
                newSet.Remove(otherList[i]);
            }

            thisList = HashSetToArray(newSet);
        }

        /// <summary>
        /// Copies the set into an array of exactly Count elements, in the set's enumeration order.
        /// </summary>
        static T[] HashSetToArray<T>(HashSet<T> hashSet)
        {
            var arr = new T[hashSet.Count];

            var i = 0;
            foreach (var value in hashSet)
            {
                arr[i++] = value;
            }

            return arr;
        }

        /// <summary>
        /// Collects every member of every group that contains reference, then drops reference
        /// itself. Example: groups {1, 2}, {2, 3} and {4} with reference 2 give {1, 3}. A reference
        /// found in no group gives an empty set. The groups array must not be null.
        /// </summary>
        public static HashSet<T> GetExcludedValues<T>(MutualExclusionGroupBase<T>[] mutualExclusionGroups, T reference)
        {
            HashSet<T> exclusionList = new HashSet<T>();

            var mutualExclusionGroupCount = mutualExclusionGroups.Length;
            for (int i = 0; i < mutualExclusionGroupCount; i++)
            {
                if (mutualExclusionGroups[i].Contains(reference))
                {
                    // add all mutually exclusive values
                    var mutualExclusionGroupDataCount = mutualExclusionGroups[i].GetData().Length;
                    for (int j = 0; j < mutualExclusionGroupDataCount; j++)
                    {
                        // add everything from this group to the exclusion list
                        exclusionList.Add(mutualExclusionGroups[i].GetData()[j]);
                    }
                }
            }

            // Removing the reference last also covers the case where it appears in several groups.
            exclusionList.Remove(reference);
            return exclusionList;
        }

        [System.Serializable]
        public abstract class MutualExclusionGroupBase<T>
        {
            public abstract T[] GetData();

            /// <summary>
            /// Linear search using each element's Equals; for reference types, a null element in
            /// the array throws a NullReferenceException.
            /// </summary>
            public static bool ArrayContains(T[] genericArray, T value)
            {
                var count = genericArray.Length;
                for (int i = 0; i < count; i++)
                {
                    if (genericArray[i].Equals(value))
                    {
                        return true;
                    }
                }

                return false;
            }

            public bool Contains(T dataValue)
            {
                return ArrayContains(GetData(), dataValue);
            }
        }


        [System.Serializable]
        public class MutualExclusionGroup : MutualExclusionGroupBase<int>
        {
            [FormerlySerializedAs("resources")]
            [StringID(StringIDType.Resource)] public int[] resources;

            /// <summary>
            /// Returns the resources field itself, so changes to the returned array change the
            /// group.
            /// </summary>
            public override int[] GetData()
            {
                return resources;
            }
        }

        [System.Serializable]
        public class MutuallyExclusiveSoilTypeGroup : MutualExclusionGroupBase<EZ2EnumPool.SoilType>
        {
            public EZ2EnumPool.SoilType[] soilTypes;

            public override EZ2EnumPool.SoilType[] GetData()
            {
                return soilTypes;
            }
        }

        [System.Serializable]
        public struct ZoneUnlockEventData
        {
            [LocaHashSelection] public int nameLocaHash;
            [LocaHashSelection] public int descriptionLocaHash;
            [StringID(StringIDType.Icon)] public int icon;
            [StringID(StringIDType.Event)] public int zoneUnlockEvent;
        }
    }
}
