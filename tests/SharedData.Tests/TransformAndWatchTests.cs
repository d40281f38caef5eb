/*
 * Tests conversions between local and world space, the reading of scene objects into light,
 * effect, transform-snapshot and navmesh-cut data, and the subscription bookkeeping of
 * DataWatchComponent. Subscription is a stub that merges its interest bits into an entity bitmask
 * and keeps its state bits. The watch test relies on the order of calls: changes made while the
 * watch is in progress are queued, and they take effect only after the removal and apply calls.
 * DirtyComponent is checked for reading its two masks by index.
 */
using Components;
using Leopotam.EcsLite;
using Renderer;
using Service.Data;
using SharedData.Data.Expeditions;
using UnityEngine;
using Xunit;

public class TransformAndWatchTests
{
    private static void AssertNear(Vector3 expected, Vector3 actual)
    {
        // Compares vectors within 1e-4, because rotations leave float rounding in the results.
        Assert.True((expected - actual).magnitude < 1e-4f, $"expected {expected}, got {actual}");
    }

    [Fact]
    public void TransformComponentConvertsBetweenSpaces()
    {
        var transform = new TransformComponent { _position = new Vector3(10, 0, 0), _rotation = new Quaternion(0, 0.7071068f * 2, 0, 0.7071068f * 2), _uniformScale = 2f };

        var world = transform.ConvertToWorldSpace(new Vector3(1, 0, 1));
        var inPlace = new Vector3(1, 0, 1);
        transform.ConvertToWorldSpace(ref inPlace);

        // (1, 0, 1) is scaled by 2 to (2, 0, 2), turned 90° about y to (2, 0, −2), and shifted by
        // 10 on x, giving (12, 0, −2).
        AssertNear(new Vector3(12, 0, -2), world);
        AssertNear(world, inPlace);
        // ConvertToLocalSpace reverses the conversion back to the original point.
        AssertNear(new Vector3(1, 0, 1), transform.ConvertToLocalSpace(world));
        // A yRotation of 90 gives a direction of (1, 0).
        var direction = new SharedData.Data.RuinSets.IngameRuinSet.RoadAnchor { yRotation = 90f }.GetDirection();
        Assert.Equal(1f, direction.x, 4);
        Assert.Equal(0f, direction.y, 4);
    }

    [Fact]
    public void SceneObjectsAreReadInWorldOrLocalSpace()
    {
        var parent = new GameObject("parent");
        parent.transform.localPosition = new Vector3(0, 10, 0);
        parent.transform.localScale = new Vector3(3, 3, 3);
        var child = new GameObject("child");
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = new Vector3(1, 0, 0);
        child.transform.localEulerAngles = new Vector3(0, 45, 0);
        var light = child.AddComponent<CustomLight>();
        light.lightType = CustomLight.LightType.Spot;
        light.range = 7f;
        var effect = child.AddComponent<MeshParticleEffect>();
        var cut = child.AddComponent<Pathfinding.NavmeshCut>();
        cut.rectangleSize = new Vector2(2, 4);

        var worldLight = new LightsComponent.LightData();
        worldLight.FromCustomLight(light);
        var localLight = new LightsComponent.LightData();
        // Passing true reads the light in its parent's space. Without it the light is read in
        // world space.
        localLight.FromCustomLight(light, true);
        var localEffect = new EffectComponent.EffectData();
        localEffect.FromMeshParticleEffect(effect, true);
        var snapshot = new Graph.POIGraph.Data.Transform(child.transform);
        var cutData = new NavmeshCutData(cut);

        // The child's local x of 1 is scaled by the parent's 3 and raised by the parent's 10,
        // giving (3, 10, 0) in world space. In local space it stays (1, 0, 0).
        AssertNear(new Vector3(3, 10, 0), worldLight.localPosition);
        AssertNear(new Vector3(1, 0, 0), localLight.localPosition);
        // The parent is not rotated, so the 45° y rotation is the same in both spaces.
        AssertNear(new Vector3(0, 45, 0), worldLight.localRotation);
        Assert.Equal(CustomLight.LightType.Spot, worldLight.lightType);
        Assert.Equal(7f, worldLight.range);
        AssertNear(Vector3.one, localEffect.scale);
        AssertNear(new Vector3(3, 10, 0), snapshot.position);
        AssertNear(new Vector3(0, 45, 0), snapshot.rotation);
        Assert.Equal(new Vector2(2, 4), cutData.rectangleSize);
        AssertNear(Vector3.one, cutData.parentScale);
    }

    private class Subscription : IDataSubscription
    {
        /// <summary>
        /// The tag bits this subscription asks for; registerInterest ORs them into the entity
        /// bitmask.
        /// </summary>
        private readonly ulong interest;
        public Subscription(ulong interest) { this.interest = interest; }

        public object Owner => null;
        public int WatchedEntity => 0;
        public int State { get; private set; }
        public int Options { get; private set; }
        public bool IsDestroyed => CheckStateBitsAll(IDataSubscription.SUBSCRIPTION_STATE_DESTROYED);
        public bool IsActive => CheckStateBitsAll(IDataSubscription.SUBSCRIPTION_STATE_ACTIVE);
        public bool IsMarkedForDestruction => CheckStateBitsAll(IDataSubscription.SUBSCRIPTION_STATE_MARK_FOR_REMOVAL);
        public bool _CheckForChangesAndTrigger(ref DirtyComponent dirtyComponent) => false;
        public void _TriggerCreationCallback() { }
        public void _TriggerUpdateCallback() { }
        public void _TriggerDestructionCallback() { }
        /// <summary>
        /// True only when every bit in the mask is set.
        /// </summary>
        public bool CheckStateBitsAll(int bitmask) => (State & bitmask) == bitmask;
        public void _SetStateBits(int bitmask) => State |= bitmask;
        public void _UnsetStateBits(int bitmask) => State &= ~bitmask;
        public void SetOptionBits(int bitmask) => Options |= bitmask;
        public void UnsetOptionBits(int bitmask) => Options &= ~bitmask;
        public void _SetDestroyed() => _SetStateBits(IDataSubscription.SUBSCRIPTION_STATE_DESTROYED);
        public void registerInterest(ref EcsWorld.EntityData.EntityDataBitmask bitmask) => bitmask.tagBitMask |= interest;
        public void Unsubscribe() { }
    }

    [Fact]
    public void DataWatchQueuesAddsAndRemovesMarkedSubscriptions()
    {
        var watch = new DataWatchComponent();
        var buildings = new Subscription(1UL << 40);
        var sites = new Subscription(1UL << 47);
        watch.AddSubscription(buildings);
        // The subscription was added while the watch was not in progress, so it counts at once. A
        // tag is of interest only if it carries that subscription's bit 40, not bit 47.
        Assert.True(watch.InterestedInTag(EcsEntityType.BUILDING | (1UL << 40)));
        Assert.False(watch.InterestedInTag(EcsEntityType.BUILDING | (1UL << 47)));

        // While the watch is in progress, adding is queued and removing only marks the
        // subscription, so the count stays at 1.
        watch.SetInProgress(true);
        watch.AddSubscription(sites);
        watch.RemoveSubscription(buildings);
        Assert.Equal(1, watch.SubscriptionAmount);
        Assert.True(watch.HasQueuedAddSubscriptions);
        Assert.True(watch.CheckForRemovalAfterExecution);
        Assert.True(buildings.IsMarkedForDestruction);
        Assert.False(buildings.IsDestroyed);

        watch.SetInProgress(false);
        // Marked subscriptions are removed and destroyed first, then queued ones are added, in the
        // order used here. Afterwards the interest reflects only sites' bit 47.
        watch._RemoveMarkedSubscriptions();
        watch._ApplyQueuedSubscriptions();
        Assert.True(buildings.IsDestroyed);
        Assert.Same(sites, Assert.Single(watch.Subscriptions));
        Assert.False(watch.InterestedInTag(1UL << 40));
        Assert.True(watch.InterestedInTag(EcsEntityType.SETTLER | (1UL << 47)));

        // Outside progress, removing takes effect at once and destroys the subscription.
        watch.RemoveSubscription(sites);
        Assert.Equal(0, watch.SubscriptionAmount);
        Assert.True(sites.IsDestroyed);
    }

    [Fact]
    public void DirtyComponentReadsEitherComponentMask()
    {
        var dirty = new DirtyComponent { c1 = 1UL << 3, c2 = 1UL << 60 };

        // The tuple's first element selects the mask: 0 reads c1 and 1 reads c2. Bit 3 is set only
        // in c1, so the check at index 1 is false.
        Assert.True(dirty.IsComponentDirty((0, 1UL << 3)));
        Assert.False(dirty.IsComponentDirty((1, 1UL << 3)));
        // The two-argument overload reads the masks the same way as the tuple form.
        Assert.True(dirty.IsComponentDirty(1, 1UL << 60));
    }
}
