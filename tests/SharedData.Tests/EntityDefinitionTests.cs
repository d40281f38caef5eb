/*
 * Checks how entity definitions are built from a Unity object hierarchy and how string IDs map to
 * type tags. The first test gives a root GameObject two authoring components, a child light and a
 * child particle effect. It runs the root through FromUnity, ToBytes and FromBytes, then checks
 * the component array that comes back. The second test tags fresh EcsWorld entities with the tag
 * worked out from each string ID and asks the world's type checks about them.
 */
using Assets;
using Components;
using Leopotam.EcsLite;
using Renderer;
using UnityEngine;
using Xunit;

public class EntityDefinitionTests
{
    /// <summary>
    /// The asset tool's own MonoBehaviours hand their component data over through UnityComponent.
    /// </summary>
    public class TransformAuthoring : UnityComponent
    {
        public TransformComponent data;
        /// <summary>
        /// Returns the field as the test set it, so the stored TransformComponent is this data and
        /// not the GameObject's own transform.
        /// </summary>
        public override object GetData() => data;
    }

    public class GridAuthoring : UnityComponent
    {
        /// <summary>
        /// Always hands over a new component with cell size (2, 3), which the test finds at index
        /// 3.
        /// </summary>
        public override object GetData() => new GridSizeComponent { cellSize = new Vector2Int(2, 3) };
    }

    [Fact]
    public void FromUnityBuildsTheComponentsOfTheGameObject()
    {
        var root = new GameObject("house");
        root.AddComponent<GridAuthoring>();
        root.AddComponent<TransformAuthoring>().data = new TransformComponent { _position = new Vector3(1, 2, 3) };
        // The root is moved to (10, 0, 0). This offset shows up in the light's position but not in
        // the TransformComponent, which keeps the authored (1, 2, 3).
        root.transform.localPosition = new Vector3(10, 0, 0);
        var lamp = new GameObject("lamp");
        lamp.transform.SetParent(root.transform);
        lamp.transform.localPosition = new Vector3(0, 5, 0);
        var light = lamp.AddComponent<CustomLight>();
        // The alpha of 0.1 shows that alpha is dropped: the stored light colour is a Vector3 of
        // red, green and blue only.
        light.color = new Color(0.5f, 0.25f, 1f, 0.1f);
        light.lumen = 1200;
        var smoke = new GameObject("smoke");
        smoke.transform.SetParent(root.transform);
        smoke.transform.localScale = new Vector3(2, 2, 2);
        smoke.AddComponent<MeshParticleEffect>();

        // The asset makes a round trip through bytes, so every assertion below also checks that
        // serialisation keeps the components and their order.
        var asset = EntityDefinitionAsset.FromBytes(EntityDefinitionAsset.ToBytes(EntityDefinitionAsset.FromUnity("building_house", root)));

        // FromUnity adds the definition component itself, so two authoring components plus the
        // light and effect children give five entries.
        Assert.Equal(5, asset.components.Length);
        var definition = Assert.IsType<EntityDefinitionComponent>(asset.components[0]);
        Assert.Equal(asset.id, definition.entityDefinitionID);
        Assert.Equal(EcsEntityType.BUILDING, asset.ecsEntityTypeWithSubtypeTag);
        var lights = Assert.IsType<LightsComponent>(asset.components[1]);
        // Lamp local (0, 5, 0) under a root at (10, 0, 0) gives (10, 5, 0).
        Assert.Equal(new Vector3(10, 5, 0), lights.lights[0].localPosition);
        Assert.Equal(new Vector3(0.5f, 0.25f, 1f), lights.lights[0].color);
        Assert.Equal(1200u, lights.lights[0].lumen);
        var effects = Assert.IsType<EffectComponent>(asset.components[2]);
        Assert.Equal(new Vector3(2, 2, 2), effects.effects[0].scale);
        Assert.Equal(new Vector2Int(2, 3), Assert.IsType<GridSizeComponent>(asset.components[3]).cellSize);
        var transform = Assert.IsType<TransformComponent>(asset.components[4]);
        Assert.Equal(Quaternion.identity, transform._rotation);
        Assert.Equal(1f, transform._uniformScale);
        Assert.Equal(new Vector3(1, 2, 3), transform._position);
    }

    [Fact]
    public void StringIdPrefixesGiveTheEntityTypeTag()
    {
        var world = new EcsWorld();
        // Local helper that creates an entity in the shared world and tags it with whatever the
        // string ID maps to.
        int Tagged(string stringID)
        {
            int entity = world.NewEntity();
            world.AddTag(entity, EntityDefinitionAsset.GetEntityTypeWithSubtypeTagFromStringID(stringID));
            return entity;
        }

        Assert.True(world.IsBuilding(Tagged("building_house_large")));
        Assert.True(world.IsTree(Tagged("resource_tree")));
        Assert.True(world.IsResourceRuin(Tagged("resource_ruin")));
        var wood = Tagged("resource_wood");
        Assert.True(world.IsResource(wood));
        Assert.False(world.IsTree(wood));
        Assert.True(world.IsSettler(Tagged("settler_adult")));
        // The settler_ prefix alone does not decide the tag: settler_bus is tagged so that IsUnit
        // holds.
        Assert.True(world.IsUnit(Tagged("settler_bus")));
        // The mountain suffix adds bit 28 to the slot tag, while an unknown suffix such as x gives
        // the plain RESOURCE_SLOT tag.
        Assert.Equal(EcsEntityType.RESOURCE_SLOT | (1UL << 28), EntityDefinitionAsset.GetEntityTypeWithSubtypeTagFromStringID("resourceslot_mountain"));
        Assert.Equal(EcsEntityType.RESOURCE_SLOT, EntityDefinitionAsset.GetEntityTypeWithSubtypeTagFromStringID("resourceslot_x"));
        Assert.Equal(EcsEntityType.EFFECT, EntityDefinitionAsset.GetEntityTypeWithSubtypeTagFromStringID("effect_fire"));
        Assert.Equal(EcsEntityType.RUIN, EntityDefinitionAsset.GetEntityTypeWithSubtypeTagFromStringID("ruinSet_a"));
        // Neither an unknown prefix nor the bare word building without an underscore gives a type.
        Assert.Equal(EcsEntityType.NO_TYPE, EntityDefinitionAsset.GetEntityTypeWithSubtypeTagFromStringID("house_a"));
        Assert.Equal(EcsEntityType.NO_TYPE, EntityDefinitionAsset.GetEntityTypeWithSubtypeTagFromStringID("building"));
    }
}
