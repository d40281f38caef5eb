/*
 * Checks how a mod's settings are merged into base settings. ModSettings.ApplyFrom hands each
 * sub-setting to that sub-setting's own ApplyFrom, and the later tests exercise roads,
 * overrideable ids, sector properties, settlers, units, director settings and BasicCurve one at a
 * time. Road and Director are small builders used by several tests. The director test applies one
 * mod object three times in a row, so each group of assertions depends on the state left by the
 * call before it.
 */
using System.Collections.Generic;
using Data;
using Modsettings;
using UnityEngine;
using Xunit;

public class ModSettingsTests
{
    /// <summary>
    /// A mod as the game reads one: the sub-settings it leaves out are null.
    /// </summary>
    private static ModSettings PartialMod()
    {
        var mod = new ModSettings();
        // GetFields returns only public fields, so only public sub-settings are cleared here.
        foreach (var field in typeof(ModSettings).GetFields())
        {
            // String fields keep their defaults. Every other public field, including each
            // sub-settings object, is set to null, so anything the test doesn't assign afterwards
            // stays absent.
            if (field.FieldType != typeof(string)) field.SetValue(mod, null);
        }
        return mod;
    }

    /// <summary>
    /// Builds a road entry whose type byte decides which slot it occupies in the merged array.
    /// </summary>
    private static Roads.RoadType Road(byte type, uint lengthForCost) => new Roads.RoadType { roadType = type, lengthForCost = lengthForCost };

    [Fact]
    public void ApplyFromOverlaysEachSubSettingTheModSets()
    {
        var baseSettings = new ModSettings();
        // The base holds two road types and one sector entry. It also sets values the mod never
        // touches, such as windAudio and mainMenuVisual, so the assertions can show those values
        // survive the merge.
        baseSettings.roads.roadTypes = new[] { Road(0, 10), Road(1, 20) };
        baseSettings.sectorProperties.sectorProperties = new[] { new SectorProperties { zonesWithoutScrap = 1, allowedSlotResources = new[] { 5 } } };
        baseSettings.resources.resourceID.adult.resourceID = 100;
        baseSettings.audioSettings.windAudio = 7;
        baseSettings.uiSettings.mainMenuVisual = new List<int> { 4 };

        var mod = PartialMod();
        // The mod overlaps the base at type 1 and adds type 3. Because overwriteCost is true, the
        // base cost for type 1 is expected to be replaced.
        mod.roads = new Roads { overwriteCost = true, roadTypes = new[] { Road(1, 99), Road(3, 30) } };
        mod.resources = new ResourceSettings();
        // adult has its overwrite flag set and is expected to win. child carries 300 without the
        // flag, so the base value should be kept.
        mod.resources.resourceID.adult = new OverrideableResourceID { overwrite = true, resourceID = 200 };
        mod.resources.resourceID.child = new OverrideableResourceID { overwrite = false, resourceID = 300 };
        // In Add mode the mod's first sector entry is expected to merge into the base entry at the
        // same index. The second entry has no base counterpart and is expected to be appended.
        mod.sectorProperties = new ModSectorProperties
        {
            overrideMode = ModSectorProperties.OverrideMode.Add,
            sectorProperties = new[]
            {
                new SectorProperties { zonesWithoutScrap = 2, allowedSlotResources = new[] { 5, 6 } },
                new SectorProperties { zonesWithoutTrees = 4, allowedSlotResources = new[] { 8 } },
            },
        };
        mod.audioSettings = new ModAudio { maxDB_Sandstorm = -3f };
        mod.zoneHealth = new ZoneHealth { overrideDefaultZoneHealth = true, defaultZoneHealth = 0.8f };
        mod.uiSettings = new UISettings { tutorialCharacterId = 9 };

        baseSettings.ApplyFrom(mod);

        var roads = baseSettings.roads.roadTypes;
        // Types 0, 1 and 3 make the array 4 long. Slot 0 keeps its cost of 10, slot 1 takes 99
        // from the mod, and slot 3 gets 30.
        Assert.Equal(4, roads.Length);
        Assert.Equal(10u, roads[0].lengthForCost);
        Assert.Equal(99u, roads[1].lengthForCost);
        Assert.Equal(30u, roads[3].lengthForCost);
        Assert.Equal(200, baseSettings.resources.resourceID.adult.resourceID);
        // The base child id was never set, so it stays at 0. The mod's 300 is ignored because its
        // overwrite flag is false.
        Assert.Equal(0, baseSettings.resources.resourceID.child.resourceID);
        var sectors = baseSettings.sectorProperties.sectorProperties;
        Assert.Equal(2, sectors.Length);
        // Add mode sums the counts: 1 from the base plus 2 from the mod gives 3.
        Assert.Equal(3, sectors[0].zonesWithoutScrap);
        // The slot resources are the union {5} ∪ {5, 6}. They are compared after sorting, so the
        // test does not depend on the merged order.
        Assert.Equal(new[] { 5, 6 }, Sorted(sectors[0].allowedSlotResources));
        Assert.Equal(4, sectors[1].zonesWithoutTrees);
        Assert.Equal(new[] { 8 }, sectors[1].allowedSlotResources);
        Assert.Equal(-3f, baseSettings.audioSettings.maxDB_Sandstorm);
        // The mod's ModAudio sets only maxDB_Sandstorm, and windAudio is expected to keep the base
        // value 7.
        Assert.Equal(7, baseSettings.audioSettings.windAudio);
        Assert.Equal(0.8f, baseSettings.zoneHealth.defaultZoneHealth);
        Assert.Equal(9, baseSettings.uiSettings.tutorialCharacterId);
        // The mod's UISettings sets tutorialCharacterId, but mainMenuVisual is expected to stay as
        // the base list.
        Assert.Equal(new[] { 4 }, baseSettings.uiSettings.mainMenuVisual);
    }

    private static int[] Sorted(int[] values)
    {
        // Sorts a clone, so the array held by the settings keeps its order.
        var copy = (int[])values.Clone();
        System.Array.Sort(copy);
        return copy;
    }

    [Fact]
    public void RoadsKeepAKnownTypeUnlessTheModOverwritesCosts()
    {
        var roads = new Roads { overwriteCost = true, roadTypes = new[] { Road(1, 20) } };
        // The mod does not set overwriteCost, so type 1 is expected to keep its base cost of 20
        // rather than 99. The merged array is expected to have exactly 16 entries, even though the
        // mod lists type 20.
        roads.ApplyFrom(new Roads { overwriteCost = false, roadTypes = new[] { Road(1, 99), Road(20, 5) } });

        Assert.Equal(16, roads.roadTypes.Length);
        Assert.Equal(20u, roads.roadTypes[1].lengthForCost);
    }

    [Fact]
    public void OverrideableIdsTakeTheModsValueOnlyWhenItsFlagIsSet()
    {
        var entity = new OverrideableEntityDefintionID { entityDefinition = 1 };
        // The mod sets overwrite, so entityDefinition is expected to become 2.
        entity.ApplyFrom(new OverrideableEntityDefintionID { overwrite = true, entityDefinition = 2 });
        var slot = new OverrideableResourceSlot { resourceSlotId = 1, overwrite = true };
        // Here the base has overwrite set and the mod does not. The base is expected to keep 1,
        // which shows that only the mod's flag decides.
        slot.ApplyFrom(new OverrideableResourceSlot { resourceSlotId = 2 });

        Assert.Equal(2, entity.entityDefinition);
        Assert.Equal(1, slot.resourceSlotId);
    }

    [Fact]
    public void SectorPropertiesReplaceAndRemoveModes()
    {
        var sector = new ModSectorProperties();
        // Adding to an empty ModSectorProperties leaves one entry: water 3, slots {1, 2}.
        sector.ApplyFrom(new ModSectorProperties
        {
            overrideMode = ModSectorProperties.OverrideMode.Add,
            sectorProperties = new[] { new SectorProperties { zonesWithoutWater = 3, allowedSlotResources = new[] { 1, 2 } } },
        });
        // Remove subtracts entry by index. Water becomes 3 − 5, floored at 0, and slot 2 is taken
        // out of {1, 2}. The second, empty entry has no match in the base and must not add a row,
        // as Assert.Single checks.
        sector.ApplyFrom(new ModSectorProperties
        {
            overrideMode = ModSectorProperties.OverrideMode.Remove,
            sectorProperties = new[] { new SectorProperties { zonesWithoutWater = 5, allowedSlotResources = new[] { 2 } }, new SectorProperties() },
        });

        Assert.Single(sector.sectorProperties);
        Assert.Equal(0, sector.sectorProperties[0].zonesWithoutWater);
        Assert.Equal(new[] { 1 }, sector.sectorProperties[0].allowedSlotResources);

        var replacement = new[] { new SectorProperties { zonesWithoutWater = 9 } };
        // A mod left at its default overrideMode is expected to hand over its own array instance,
        // not a copy.
        sector.ApplyFrom(new ModSectorProperties { sectorProperties = replacement });
        Assert.Same(replacement, sector.sectorProperties);
    }

    [Fact]
    public void SettlerConsumptionAddsDeltasClampedAtZero()
    {
        var settlers = new Settlers();
        // For resource 1, the base adult rate 0.3 plus the mod's −0.5 falls to 0 through clamping.
        // The child rate 0.1 + 0.2 gives 0.3, which is compared to 5 places because of float
        // rounding.
        settlers.resourceConsumptionEasy.Add(new ResourceConsumption { resourceID = 1, adultAmountPerSecond = 0.3f, childAmountPerSecond = 0.1f });
        var mod = new Settlers();
        mod.resourceConsumptionEasy.Add(new ResourceConsumption { resourceID = 1, adultAmountPerSecond = -0.5f, childAmountPerSecond = 0.2f });
        // Resource 2 is not in the base and is expected to be appended. Its negative adult delta
        // of −1 is clamped to 0 as well.
        mod.resourceConsumptionEasy.Add(new ResourceConsumption { resourceID = 2, adultAmountPerSecond = -1f, childAmountPerSecond = 0.4f });

        settlers.ApplyFrom(mod);

        var list = settlers.resourceConsumptionEasy;
        Assert.Equal(2, list.Count);
        Assert.Equal(0f, list[0].adultAmountPerSecond);
        Assert.Equal(0.3f, list[0].childAmountPerSecond, 5);
        Assert.Equal(0f, list[1].adultAmountPerSecond);
        Assert.Equal(0.4f, list[1].childAmountPerSecond);
    }

    [Fact]
    public void UnitCharactersAppendUnlessOverwritten()
    {
        var units = new Units { explorerCharacters = new[] { 1, 2 }, defaultCharacters = new[] { 3 } };
        // explorerCharacters has no overwrite flag and is expected to append [4] after [1, 2].
        // defaultCharacters is replaced by [5] because overwriteDefaultCharacters is set.
        units.ApplyFrom(new Units { explorerCharacters = new[] { 4 }, overwriteDefaultCharacters = true, defaultCharacters = new[] { 5 } });

        Assert.Equal(new[] { 1, 2, 4 }, units.explorerCharacters);
        Assert.Equal(new[] { 5 }, units.defaultCharacters);
    }

    private static ModDirectorSettings Director(int interval, float hard, AnimationCurve radiationCurve)
    {
        // The interval is (interval, 2 × interval), the rain length equals interval, and
        // maxRadiationSeason is always 10. A test that merges two directors can therefore predict
        // every sum from its two interval arguments.
        var director = new ModDirectorSettings
        {
            catastropheWeatherCheckInterval = new Vector2Int(interval, interval * 2),
            catastropheFrequencyFactors = new ModDirectorSettings.BasicEventSettings.DifficultyFactors { easy = 0.5f, medium = 1f, hard = hard },
            rainEventSettings = new ModDirectorSettings.BasicEventSettings { maxEventLengthInSeconds = interval },
            droughtEventSettings = new ModDirectorSettings.BasicEventSettings(),
            radiationEventSettings = new ModDirectorSettings.RadiationEventSettings { radiationTargetForPlayTime = radiationCurve, maxRadiationSeason = 10f },
            sicknessEventSettings = new ModDirectorSettings.SicknessEventSettings(),
        };
        // The hard difficulty factor of the radiation settings is set from the same hard argument
        // as the frequency factors.
        director.radiationEventSettings.difficultyFactors.hard = hard;
        return director;
    }

    [Fact]
    public void DirectorModesReplaceAddAndRemove()
    {
        var director = Director(500, 2f, new AnimationCurve());
        var mod = Director(50, 0.5f, new AnimationCurve(new Keyframe(0, 1)));

        mod.overrideMode = ModDirectorSettings.OverrideMode.Add;
        // In Add mode the values sum: 500 + 50 = 550, 1000 + 100 = 1100, 2 + 0.5 = 2.5, and 10 +
        // 10 = 20. The radiation curve is not summed; the mod's curve instance is taken over.
        director.ApplyFrom(mod);
        Assert.Equal(new Vector2Int(550, 1100), director.catastropheWeatherCheckInterval);
        Assert.Equal(550, director.rainEventSettings.maxEventLengthInSeconds);
        Assert.Equal(2.5f, director.catastropheFrequencyFactors.hard);
        Assert.Equal(20f, director.radiationEventSettings.maxRadiationSeason);
        Assert.Same(mod.radiationEventSettings.radiationTargetForPlayTime, director.radiationEventSettings.radiationTargetForPlayTime);

        mod.overrideMode = ModDirectorSettings.OverrideMode.Remove;
        // Remove subtracts the same mod values again. This brings the interval back to (500, 1000)
        // and the radiation hard factor from 2.5 back to 2.
        director.ApplyFrom(mod);
        Assert.Equal(new Vector2Int(500, 1000), director.catastropheWeatherCheckInterval);
        Assert.Equal(2f, director.radiationEventSettings.difficultyFactors.hard);

        mod.overrideMode = ModDirectorSettings.OverrideMode.Replace;
        // In Replace mode the mod's values are copied, giving (50, 100). The rain settings must be
        // a separate object from the mod's, not a shared reference.
        director.ApplyFrom(mod);
        Assert.Equal(new Vector2Int(50, 100), director.catastropheWeatherCheckInterval);
        Assert.NotSame(mod.rainEventSettings, director.rainEventSettings);
        Assert.Equal(50, director.rainEventSettings.maxEventLengthInSeconds);
    }

    [Fact]
    public void DirectorLookupsSampleTheirCurvesAndScaleByDifficulty()
    {
        var director = Director(500, 1.5f, new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0.8f)));
        director.sicknessEventSettings.settlerHealthDurationFactor = new AnimationCurve(new Keyframe(0, -1), new Keyframe(1, 2));
        director.sicknessEventSettings.difficultyFactors.easy = 3f;

        // Time 30 lies past the curve's last key, so the value is 0.8. It is scaled by the hard
        // factor 1.5 and by the third argument 2.
        Assert.Equal(0.8f * 1.5f * 2f, director.GetTargetRadiationForTimeAndDifficulty(30f, DifficultyOrOff.Hard, 2f), 4);
        // With Off and a factor of 1 no difficulty scaling applies. At time 5 the expected result
        // is 0.4, half of the final key.
        Assert.Equal(0.4f, director.GetTargetRadiationForTimeAndDifficulty(5f, DifficultyOrOff.Off, 1f), 4);
        // Health 3 lies past the last key, so the curve gives 2, times the easy factor 3, which is
        // 6.
        Assert.Equal(6f, director.GetSicknessDurationMultiplicatorForSettlerHealthAndDifficulty(3f, DifficultyOrOff.Easy), 4);
        // At health 0 the curve gives −1, and −1 × 3 would be −3. The expected result is 0, so a
        // negative multiplier is floored at zero.
        Assert.Equal(0f, director.GetSicknessDurationMultiplicatorForSettlerHealthAndDifficulty(0f, DifficultyOrOff.Easy));
        // High maps to the hard frequency factor 1.5 and Low to the easy factor 0.5.
        Assert.Equal(1.5f, director.GetFrequencyFactor(Amount.High));
        Assert.Equal(0.5f, director.GetFrequencyFactor(Amount.Low));
        Assert.Equal(1f, director.rainEventSettings.GetDifficultyFactor(DifficultyOrOff.Off));
    }

    [Fact]
    public void BasicCurveScalesItsInputAndAddsOne()
    {
        var curve = new Utils.BasicCurve { xScale = 10f, yFactor = 2f, curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) };
        // Init is called after the fields are set and before any Calculate call.
        curve.Init();

        // A zero input is expected to give 0, not 1 + 0 × 2.
        Assert.Equal(0f, curve.Calculate(0f));
        // An input of 5 over xScale 10 samples the curve at 0.5, which gives 0.5. The result is 1
        // + 0.5 × 2 = 2.
        Assert.Equal(1f + 0.5f * 2f, curve.Calculate(5f), 4);
        // An input of 20 samples the curve at 2, past its last key, which gives 1. The result is 1
        // + 1 × 2 = 3.
        Assert.Equal(3f, curve.Calculate(20f), 4);
    }
}
