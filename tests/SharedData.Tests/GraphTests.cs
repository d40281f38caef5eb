/*
 * Checks the goal and requirement types of the event and point-of-interest graphs. Goals are
 * compared against their targets through a Comparer comparison type, and each reports a worst-case
 * ComparisonMax and a distance to its target. Flag data and requirements expose fixed properties.
 * An IngamePOISet is searched for event containers and sound offsets both before and after a
 * ruin-set asset round trip.
 */
using System.Collections.Generic;
using Graph;
using Graph.EventGraph.Data;
using Graph.EventGraph.Goals;
using Graph.POIGraph;
using Graph.POIGraph.Requirements;
using SharedData.Data.POIs;
using UnityEngine;
using Xunit;

public class GraphTests
{
    [Fact]
    public void GoalsCompareAgainstTheirTargets()
    {
        var health = new HealthGoal { targetValue = 0.5f, comparisonType = Comparer.ComparisonType.GreaterEqual };
        Assert.True(health.Compare(0.6f, health.Target));
        Assert.False(health.Compare(0.4f, health.Target));
        // For GreaterEqual the worst possible value is float.MinValue; the Less goal below gets
        // int.MaxValue instead.
        Assert.Equal(float.MinValue, health.ComparisonMax);
        // The distance is the absolute gap: target 0.5 minus 0.2 is 0.3, checked to five decimals
        // because of float rounding.
        Assert.Equal(0.3f, health.DifferenceFromTarget(0.2f), 5);

        var buildings = new BuildingAmountGoal { amount = 5, comparisonType = Comparer.ComparisonType.Less };
        Assert.Equal(int.MaxValue, buildings.ComparisonMax);
        Assert.True(buildings.Compare(4, buildings.Target));
        // 8 against a target of 5 gives 3, so a gap above the target counts as well as one below
        // it.
        Assert.Equal(3f, buildings.DifferenceFromTarget(8));
        Assert.Equal(0, buildings.DefaultValue);

        var relative = new RelativeResourceGoal { resource = new Data.ResourceAmount(1, 50) };
        // A relative goal's target starts at 0 and is set by SetTarget, not taken from the
        // resource amount of 50.
        Assert.Equal(0, relative.Target);
        relative.SetTarget(12);
        Assert.Equal(12, relative.Target);
        Assert.False(new HiddenGoal().ShowInUI);
        Assert.True(health.ShowInUI);
    }

    [Fact]
    public void SlotInventoryGoalComparesEverySlot()
    {
        var goal = new ResourcesInSlotInventoryGoal
        {
            comparisonType = Comparer.ComparisonType.GreaterEqual,
            resources = new[] { new Data.ResourceAmount(1, 10), new Data.ResourceAmount(2, 5) },
        };

        // The target holds one amount per slot, in the order of the resources array.
        Assert.Equal(new[] { 10, 5 }, goal.Target);
        Assert.Equal(new[] { 0, 0 }, goal.DefaultValue);
        Assert.Equal(new[] { int.MinValue, int.MinValue }, goal.ComparisonMax);
        Assert.True(goal.Compare(new[] { 10, 6 }, goal.Target));
        // Fails because the second slot holds 4, under its target of 5, even though the first slot
        // is over its target.
        Assert.False(goal.Compare(new[] { 11, 4 }, goal.Target));
        // The per-slot gaps are added: |10 - 7| + |5 - 8| = 3 + 3 = 6.
        Assert.Equal(6f, goal.DifferenceFromTarget(new[] { 7, 8 }));
    }

    [Fact]
    public void NodesNameTheirFlagsAndCaching()
    {
        Assert.Equal(EventFlag.Catastrophe, new CatastropheFlagData().CorrespondingEventFlag);
        Assert.Equal(EventFlag.Help, new HelpFlagData().CorrespondingEventFlag);
        Assert.Equal(EventFlag.Demand, new DemandFlagData().CorrespondingEventFlag);
        Assert.Equal(EventFlag.Progress, new ProgressFlagData().CorrespondingEventFlag);
        Assert.Equal(EventFlag.PositiveEvent, new PositiveEventFlagData().CorrespondingEventFlag);
        // OR and resource requirements report Cachable true; technology and explorer-on-object
        // requirements report false.
        Assert.True(new OrRequirement().Cachable);
        Assert.True(new ResourceRequirement().Cachable);
        Assert.False(new HasTechnologyRequirement().Cachable);
        Assert.False(new ExplorerOnObjectRequirement().Cachable);
    }

    [Fact]
    public void PoiSetFindsStoriesAndSoundOffsets()
    {
        var story = new EventContainer { id = 7 };
        // Only the container list and the sound-offset dictionary carry test data; the other
        // arguments are empty collections or null.
        var set = new IngamePOISet(1, "poi_camp", 3, Vector3.zero, Quaternion.identity, 20f,
            new List<EventContainer> { new EventContainer { id = 2 }, story }, 0, Vector3.zero, 1.5f, 0f,
            new List<POIResourceProductionStage>(), null, null, new List<SharedData.Data.RuinSets.RuinVisual>(),
            new Dictionary<string, List<List<Components.LightsComponent.LightData>>>(),
            new Dictionary<string, List<List<Components.EffectComponent.EffectData>>>(),
            new Dictionary<string, SharedData.Data.Expeditions.NavmeshCutData>(),
            new List<SharedData.Data.Expeditions.NodeLinkData>(),
            new Dictionary<string, SharedData.Data.Expeditions.NodeLinkData>(),
            null, null, null, new Dictionary<string, Vector3> { { "door", new Vector3(0, 2, 0) } }, null);

        Assert.Same(story, set.GetEventContainer(7));
        // Looking up an ID that no container has gives null rather than throwing.
        Assert.Null(set.GetEventContainer(8));
        Assert.Equal(0f, set.ambientSoundMinDistance);
        Assert.Equal(1f, set.ambientSoundMaxDistance);

        var ruinSet = new SharedData.Data.RuinSets.IngameRuinSet { poiSets = new List<IngamePOISet> { set } };
        // The set is written and read back inside an IngameRuinSetAsset, so the checks on read
        // cover serialisation of the offsets and containers.
        var read = Assets.IngameRuinSetAsset.FromBytes(new Assets.IngameRuinSetAsset("ruin_camp", ruinSet).ToBytes()).ruinSet.poiSets[0];
        Assert.Equal(new Vector3(0, 2, 0), read.GetSoundOffset("door"));
        // An unknown sound name gives Vector3.zero, and so does a known name on
        // default(IngamePOISet).
        Assert.Equal(Vector3.zero, read.GetSoundOffset("window"));
        Assert.Equal(7, read.GetEventContainer(7).id);
        Assert.Equal(Vector3.zero, default(IngamePOISet).GetSoundOffset("door"));
    }
}
