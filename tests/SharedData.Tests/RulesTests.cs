/*
 * Tests a range of small shared-data helpers: the reflection-based checksum, 2D and 3D shape
 * tests, the resource-shortage bucket, the named stopwatches in PerformanceTest, ruin-set spawn
 * rules, resource amount and consumption arithmetic, session seed strings, sound variants,
 * settings lookups, environment fluff merging and achievement lookups. Most tests build their
 * inputs in place and check results by value. Small stubs such as Tracked and Provider stand in
 * for real data so that a single input can be varied at a time.
 */
using System;
using System.Collections.Generic;
using Data;
using Modsettings;
using Service.Data;
using SharedData.Data.RuinSets;
using UnityEngine;
using Utils.Physics;
using Xunit;

public class RulesTests
{
    /// <summary>
    /// Holds one public field, one private field marked OdinSerialize and one plain private field,
    /// so the checksum test can change each kind on its own.
    /// </summary>
    private class Tracked
    {
        public int visible;
        [OdinSerializer.OdinSerialize] private int hidden;
        private int ignored;
        public Tracked(int visible, int hidden, int ignored) { this.visible = visible; this.hidden = hidden; this.ignored = ignored; }
    }

    [Fact]
    public void ChecksumCountsPublicAndOdinSerializedMembers()
    {
        // A local wrapper for the one-argument overload of CalculateChecksum.
        uint Checksum(object obj) => ChecksumUtility.CalculateChecksum(obj);

        // Changing the plain private field must leave the checksum unchanged.
        Assert.Equal(Checksum(new Tracked(1, 2, 3)), Checksum(new Tracked(1, 2, 99)));
        // The private OdinSerialize field counts just as the public field on the next line does.
        Assert.NotEqual(Checksum(new Tracked(1, 2, 3)), Checksum(new Tracked(1, 5, 3)));
        Assert.NotEqual(Checksum(new Tracked(1, 2, 3)), Checksum(new Tracked(4, 2, 3)));
        // This fixes an exact relation between the one-argument call and the overload called with
        // 0, on an object whose hidden value differs. Any change to how members are combined will
        // show up here.
        Assert.Equal(Checksum(new Tracked(1, 2, 3)), ChecksumUtility.CalculateChecksum(new Tracked(1, 7, 3), 0) + 2u);
        // A member value of 0 and a value of int.MinValue must give different checksums.
        Assert.NotEqual(Checksum(new Tracked(1, 0, 3)), Checksum(new Tracked(1, int.MinValue, 3)));
        // Elements inside a list take part in the checksum, not just the list's length.
        Assert.NotEqual(Checksum(new UISettings { mainMenuVisual = new List<int> { 10, 20 } }), Checksum(new UISettings { mainMenuVisual = new List<int> { 11, 20 } }));
        var cameras = new Dictionary<string, Graph.POIGraph.Data.Transform> { ["intro"] = new Graph.POIGraph.Data.Transform(Vector3.one, Vector3.zero) };
        // Dictionary entries take part in the checksum.
        Assert.NotEqual(Checksum(new SharedData.Data.POIs.IngamePOISet { cameraPositions = cameras }), Checksum(new SharedData.Data.POIs.IngamePOISet()));
        var settings = new Settlers();
        var before = Checksum(settings);
        // Adding an entry to a list held by a settings object must change that object's checksum.
        settings.resourceSpawning.Add(new ResourceConsumption { resourceID = 3, adultAmountPerSecond = 1f });
        Assert.NotEqual(before, Checksum(settings));
        // A null object gives a checksum of 0.
        Assert.Equal(0u, Checksum(null));
    }

    [Fact]
    public void ShapesIntersectAndHoldPoints()
    {
        // AARect(0, 0, 1, 1) yields corners from (−1, −1) to (1, 1) below, so its arguments are a
        // centre and half-extents.
        var rect = new AARect(0, 0, 1, 1);
        // A circle centred at x = 3 with radius 2 just reaches the rectangle's edge at x = 1, and
        // this counts as an intersection. From (3, 3) the nearest corner (1, 1) is √8 ≈ 2.83 away,
        // so that circle misses.
        Assert.True(Intersection.Intersect(new Circle(3, 0, 2), rect));
        Assert.False(Intersection.Intersect(new Circle(3, 3, 2), rect));
        // The second rectangle spans x from 1 to 3 and touches the first at x = 1, which counts.
        // Shifted to 2.5 it spans 1.5 to 3.5, leaving a gap.
        Assert.True(Intersection.Intersect(rect, new AARect(2, 0, 1, 1)));
        Assert.False(Intersection.Intersect(rect, new AARect(2.5f, 0, 1, 1)));
        var box = new AABB(Vector3.zero, Vector3.one);
        // This sphere is also exactly 2 from the box face at x = 1, yet it is expected not to
        // intersect, unlike the circle above. From (2, 2, 0) the nearest box point (1, 1, 0) is √2
        // ≈ 1.41 away, which is less than 1.5.
        Assert.False(Intersection.Intersect(new Sphere(new Vector3(3, 0, 0), 2), box));
        Assert.True(Intersection.Intersect(new Sphere(new Vector3(2, 2, 0), 1.5f), box));
        // Points on the rectangle's edge and on the circle's rim count as inside.
        Assert.True(Intersection.PointInside(new Vector2(1, 1), rect));
        Assert.False(Intersection.PointInside(new Vector2(1.1f, 0), rect));
        Assert.True(Intersection.PointInside(new Vector3(1, -1, 1), box));
        Assert.True(Intersection.PointInside(new Vector2(0, 2), new Circle(0, 0, 2)));
        Assert.False(Intersection.PointInside(new Vector3(0, 0, 2.1f), new Sphere(Vector3.zero, 2)));
        var corners = new List<Vector2> { Vector2.zero };
        // The list starts with one stale entry but must hold only the four corners afterwards, in
        // the order bottom-left, bottom-right, top-left, top-right.
        rect.ExtractCornerPoints(corners);
        Assert.Equal(new[] { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(-1, 1), new Vector2(1, 1) }, corners);
    }

    private class Provider : IValueProvider
    {
        public float value;
        public bool changed;
        public bool HasValueChanged(out float data) { data = value; return changed; }
        public float GetValue() => value;
    }

    [Fact]
    public void ShortageBucketOverflowsIntoItsConsequences()
    {
        var size = new Provider { value = 3f };
        var curveInput = new Provider { value = 1f, changed = true };
        var fill = new Provider { value = 7f };
        var bucket = new ResourceShortageBucket
        {
            bucketFillFactor = new AnimationCurve(new Keyframe(0, 0), new Keyframe(2, 2)),
            consequences = new[] { ResourceShortageBucket.BucketConsequenceType.KillAdult, ResourceShortageBucket.BucketConsequenceType.KillChild },
        };
        bucket.SetBucketMaxProvider(size);
        bucket.SetCurveInputProvider(curveInput);
        bucket.SetBucketFillValueProvider(fill);
        // Called after all three providers are attached, so it can read the curve input.
        bucket.ResetCurrentCurveValue();

        // The curve input 1 sits halfway between the keys (0, 0) and (2, 2), giving a factor of 1.
        // A fill of 7 into a bucket of size 3 is consistent with overflowing twice (7 = 2 × 3 +
        // 1), which returns 2 and leaves 1 unit stored.
        Assert.Equal(2, bucket.Update());
        Assert.Equal(3f, bucket.CurrentBucketSize);
        Assert.Equal(1f, bucket.BucketStroageUsed, 4);
        fill.value = 0.5f;
        // A fill of 0.5 triggers no overflow and leaves the stored amount at 1.
        Assert.Equal(0, bucket.Update());
        Assert.Equal(1f, bucket.BucketStroageUsed, 4);
        fill.value = 0f;
        // A fill of 0 empties the bucket.
        Assert.Equal(0, bucket.Update());
        Assert.Equal(0f, bucket.BucketStroageUsed);

        // PopConsequence walks the consequences in order and starts again at the first entry once
        // the list is used up.
        Assert.Equal(ResourceShortageBucket.BucketConsequenceType.KillAdult, bucket.PopConsequence());
        Assert.Equal(ResourceShortageBucket.BucketConsequenceType.KillChild, bucket.PopConsequence());
        Assert.Equal(ResourceShortageBucket.BucketConsequenceType.KillAdult, bucket.PopConsequence());
    }

    [Fact]
    public void PerformanceWatchesAccumulateUntilCleared()
    {
        // Constructing a PerformanceTest makes it the instance checked below.
        var performance = new Utils.PerformanceTest();
        performance.PerfStartWatch("load");
        System.Threading.Thread.Sleep(5);
        // The watch ran across a 5 ms sleep, so at least 0.004 is expected. Entries are listed in
        // the order their watches were started.
        performance.PerfStopWatch("load");
        performance.PerfStartWatch("draw");
        performance.PerfStopWatch("draw");

        var data = performance.PerfGetData();
        Assert.Same(performance, Utils.PerformanceTest.instance);
        Assert.Equal("load", data[0].Item1);
        Assert.True(data[0].Item2 >= 0.004);
        performance.PerfPrintToConsole();
        performance.PerfClearWatches();
        Assert.Empty(performance.PerfGetData());
        // Once the watches are cleared, stopping a name that has no running watch throws
        // KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() => performance.PerfStopWatch("load"));
    }

    [Fact]
    public void RuinSetsKnowWhereTheyMaySpawn()
    {
        // SpawnLocation decides whether the set can be placed on zones, in the intermediate area
        // or on bridges. AllowedSector is a flag set, so the bridge can list two sectors.
        var zone = new IngameRuinSet { spawnLocation = IngameRuinSet.SpawnLocation.ZoneAndIntermediateArea, allowedSector = IngameRuinSet.AllowedSector.Sector2, components = new object[] { 1.5f, 4 } };
        var bridge = new IngameRuinSet { spawnLocation = IngameRuinSet.SpawnLocation.Bridge, allowedSector = IngameRuinSet.AllowedSector.Sector0 | IngameRuinSet.AllowedSector.Sector1 };

        Assert.True(zone.CanSpawnOnZone && zone.CanSpawnInIntermediateArea && !zone.IsBridge);
        Assert.False(zone.HasPOIs);
        Assert.True(zone.IsAllowedInSector(2));
        Assert.False(zone.IsAllowedInSector(0));
        // For the Sector2-only set, the pair (2, 0) is accepted. For the bridge allowed in sectors
        // 0 and 1, (0, 1) is accepted and (1, 2) is not.
        Assert.True(zone.IsBridgeAllowedInSectors(2, 0));
        Assert.True(bridge.IsBridge && !bridge.CanSpawnOnZone);
        Assert.True(bridge.IsBridgeAllowedInSectors(0, 1));
        Assert.False(bridge.IsBridgeAllowedInSectors(1, 2));
        // A set with no sector flags is allowed nowhere.
        Assert.False(new IngameRuinSet().IsAllowedInSector(0));
        // GetComponent returns the component in the array whose type matches, here the int 4. It
        // returns false when no component has the requested type.
        Assert.True(zone.GetComponent<int>(out var found) && found == 4);
        Assert.False(zone.GetComponent<string>(out _));
    }

    [Fact]
    public void ResourceAmountsAndConsumptionCount()
    {
        var wood = new ResourceAmount(1, 7);
        // Applying a factor of 0.5 to 7 gives 3: the fractional half is dropped.
        Assert.Equal(new ResourceAmount(1, 3), wood.NewWithAppliedFactor(0.5f));
        var store = new ResourceAmount(1, 0);
        // Transfer moves 5 from wood into store, leaving wood with 2.
        store.Transfer(ref wood, 5);
        Assert.Equal(2, wood.Amount);
        Assert.Equal(5, store.Amount);
        Assert.True(wood.DecreaseAmount(2));
        // Two amounts of 5 with different resource ids must not be equal.
        Assert.NotEqual(new ResourceAmount(1, 5), (object)new ResourceAmount(2, 5));
        // The receiver's own value plays no part; the hash depends only on the argument. After the
        // decrease, wood holds 0 of resource 1.
        Assert.Equal(wood.GetHashCode(wood), new ResourceAmount(1, 0).GetHashCode(new ResourceAmount(1, 0)));
        var category = new CategoryAmount();
        Assert.NotEqual(category.GetHashCode(new CategoryAmount { categoryID = 1, amount = 2 }), category.GetHashCode(new CategoryAmount { categoryID = 3, amount = 4 }));
        // Here too only the argument is hashed: a receiver with categoryID 9 gives the same hash
        // as a default receiver.
        Assert.Equal(category.GetHashCode(new CategoryAmount { categoryID = 1, amount = 2 }), new CategoryAmount { categoryID = 9 }.GetHashCode(new CategoryAmount { categoryID = 1, amount = 2 }));

        var consumption = new ResourceConsumption { adultAmountPerSecond = 0.2f, childAmountPerSecond = 0.1f };
        // The arguments are time, adult count and child count: 0.5 × (10 × 0.2 + 4 × 0.1) = 0.5 ×
        // 2.4 = 1.2.
        Assert.Equal(1.2f, consumption.GetAmount(0.5f, 10, 4), 4);
        consumption.Progress(0.5f, 10, 4);
        // The two steps accumulate 1.2 + 1 × (7 × 0.2) = 2.6. GetIntAndKeepRest hands out 2 and
        // keeps 0.6.
        consumption.Progress(1f, 7, 0);
        Assert.Equal(2, consumption.GetIntAndKeepRest());
        Assert.Equal(0.6f, consumption.GetRest(), 4);
    }

    [Fact]
    public void SessionOptionsCopyAndNameTheirSeed()
    {
        var options = new SessionOptions(42) { allowLargeZones = false, tutorialActive = true, initialTechPoints = 5 };
        var copy = new SessionOptions();
        // Copy takes over the seed and every option, including initialTechPoints.
        copy.Copy(options);

        // Seed 42 with large zones off and the tutorial on gives "42-SM-T". Turning off medium
        // zones and the tutorial shortens the string to "42-S".
        Assert.Equal("42-SM-T", copy.GetMapSeedString());
        Assert.Equal(5, copy.initialTechPoints);
        copy.allowMediumZones = false;
        copy.tutorialActive = false;
        Assert.Equal("42-S", copy.GetMapSeedString());
    }

    [Fact]
    public void SoundVariantsAreKeptByTheirFullId()
    {
        var sound = new IngameSound();
        // The first two files have ids that differ only in letter case, and both are accepted. The
        // third has another id and is refused, so two variants remain.
        Assert.True(sound.AddFilenameAndExtractMetaData("wind_1.ogg", "sfx_wind_1"));
        Assert.True(sound.AddFilenameAndExtractMetaData("wind_1.wav", "SFX_wind_1"));
        Assert.False(sound.AddFilenameAndExtractMetaData("wind_2.OGG", "sfx_wind_2"));

        Assert.Equal(2, sound.GetAllVariants().Count);
        // The WAV file ends up at index 0 and is marked as uncompressed.
        Assert.Equal(AudioType.WAV, sound.variants[0].audioType);
        Assert.False(sound.variants[0].compressed);
        Assert.Contains(sound.GetRandomVariant(), sound.variants);
        sound.variants[0].audioClip = new AudioClip();
        // Kill releases each variant's clip reference, leaving it null.
        sound.Kill();
        Assert.Null(sound.variants[0].audioClip);
        // Asking an empty sound for a random variant throws ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => new IngameSound().GetRandomVariant());
    }

    [Fact]
    public void SettingsLookupsFindTheirEntries()
    {
        var ui = new UISettings
        {
            buildingCategoryUIData = new[] { new UISettings.UIDataPack { baseHash = 5, nameLocaHash = 50 } },
            resourceCategoryUIData = new[] { new UISettings.UIDataPack { baseHash = 6, nameLocaHash = 60 } },
            professionCategoryUIData = new[] { new UISettings.UIDataPack { baseHash = 7, nameLocaHash = 70 }, new UISettings.UIDataPack { baseHash = 7 } },
        };
        // Entries are found by baseHash. A hash with no entry in that array throws
        // KeyNotFoundException.
        Assert.Equal(50, ui.GetBuildingCategoryUIDataPack(5).nameLocaHash);
        Assert.Equal(60, ui.GetResourceCategoryUIDataPack(6).nameLocaHash);
        Assert.Throws<KeyNotFoundException>(() => ui.GetBuildingCategoryUIDataPack(6));
        // Two profession entries share baseHash 7, and the lookup throws ArgumentException.
        Assert.Throws<ArgumentException>(() => ui.GetProfessionCategoryUIDataPack(7));

        var ecology = new ZoneSpecializationSettings.ZoneSpecializationData { specializationType = Components.ZoneSpecializationComponent.Specialization.Ecology };
        var specializations = new ZoneSpecializationSettings { specializationData = new[] { new ZoneSpecializationSettings.ZoneSpecializationData(), ecology } };
        // Looking up 1 returns the entry whose type is Ecology. Looking up 2 finds nothing and
        // returns null.
        Assert.Same(ecology, specializations.GetDataForZoneSpecialization(1));
        Assert.Null(specializations.GetDataForZoneSpecialization(2));

        var groups = new SectorProperties.MutualExclusionGroupBase<int>[]
        {
            new SectorProperties.MutualExclusionGroup { resources = new[] { 1, 2 } },
            new SectorProperties.MutualExclusionGroup { resources = new[] { 2, 3 } },
            new SectorProperties.MutualExclusionGroup { resources = new[] { 4 } },
        };
        // The value 2 appears in the groups {1, 2} and {2, 3}, so 1 and 3 are excluded. The value
        // 4 is alone in its group and excludes nothing, not even itself.
        Assert.Equal(new HashSet<int> { 1, 3 }, SectorProperties.GetExcludedValues(groups, 2));
        Assert.Empty(SectorProperties.GetExcludedValues(groups, 4));
    }

    [Fact]
    public void EnvironmentFluffListsItsMeshesInOrder()
    {
        EnvFluff.EnvFluffMesh Mesh(int id, GroundType ground) => new EnvFluff.EnvFluffMesh { meshID = id, groundType = ground };
        var fluff = new EnvFluff();
        fluff.smallDetail.zone.ruin.Add(Mesh(1, GroundType.ZoneRuin));
        fluff.smallDetail.zone.lake.Add(Mesh(2, GroundType.ZoneWater));
        fluff.smallDetail.crops.crop.Add(Mesh(3, GroundType.ZoneCrop));
        var mod = new EnvFluff();
        mod.smallDetail.intermediateArea.river.Add(Mesh(4, GroundType.InterAreaRiver));
        mod.intermediateArea.trees.AddRange(new[] { 8, 9 });
        fluff.intermediateArea.trees.Add(9);

        // Without overwriteEnvFluff the mod's meshes and trees are merged into the base.
        fluff.ApplyFrom(mod);

        var meshes = fluff.smallDetail.AllMeshes;
        // AllMeshes lists its meshes by category (lake, ruin, river, crop), not in the order they
        // were added. MeshIDToGroundType follows the same order.
        Assert.Equal(new[] { 2, 1, 4, 3 }, meshes.ConvertAll(mesh => mesh.meshID));
        Assert.Equal(new[] { GroundType.ZoneWater, GroundType.ZoneRuin, GroundType.InterAreaRiver, GroundType.ZoneCrop }, fluff.smallDetail.MeshIDToGroundType);
        // The base trees [9] are merged with the mod's [8, 9]. The duplicate 9 is dropped and the
        // base order comes first.
        Assert.Equal(new List<int> { 9, 8 }, fluff.intermediateArea.trees);
        mod.overwriteEnvFluff = true;
        fluff.ApplyFrom(mod);
        // With overwriteEnvFluff set, smallDetail is replaced by the mod's instance itself.
        Assert.Same(mod.smallDetail, fluff.smallDetail);
    }

    [Fact]
    public void AchievementMappingsBecomeALookup()
    {
        var settings = new AchievementSettings();
        var mod = new AchievementSettings { overwriteAchievementMappings = true };
        // achievementMappings is non-public, so the test sets it through reflection.
        typeof(AchievementSettings).GetField("achievementMappings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(mod, new[]
            {
                new AchievementSettings.AchievementMapping { achievementIDs = new[] { "builder", "mayor" }, entityIDs = new[] { 1, 2 } },
                new AchievementSettings.AchievementMapping { achievementIDs = new[] { "mayor" }, entityIDs = new[] { 3 } },
            });

        settings.ApplyFrom(mod);

        // "mayor" appears in both mappings, but the lookup holds only the first mapping's ids, 1
        // and 2, not 3. The keys are builder and mayor, 2 in all.
        Assert.Equal(new[] { 1, 2 }, settings.AchievementMappingLUT["mayor"]);
        Assert.Equal(2, settings.AchievementMappingLUT.Count);
    }
}
