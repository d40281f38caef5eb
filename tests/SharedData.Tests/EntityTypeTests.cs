/*
 * Checks the type and subtype queries that EcsWorld offers on tagged entities, which type tags
 * count as valid entity types, and how a UnityEntity finds its world. Each entity in the first
 * test carries exactly one tag value, so every check is answered from that single tag.
 */
using Leopotam.EcsLite;
using UnityEngine;
using Xunit;

public class EntityTypeTests
{
    [Fact]
    public void TagChecksTellTypesAndSubtypesApart()
    {
        var world = new EcsWorld();
        // Creates an entity and gives it one tag value, which may combine a type with subtype
        // bits.
        int Entity(ulong tag)
        {
            int entity = world.NewEntity();
            world.AddTag(entity, tag);
            return entity;
        }
        int building = Entity(EcsEntityType.BUILDING);
        // The building tag with bit 47 added is what IsConstructionSite accepts; a plain building
        // tag fails it.
        int site = Entity(EcsEntityType.BUILDING | (1UL << 47));
        int settler = Entity(EcsEntityType.SETTLER);
        // Resource subtype tags are cast to ulong, and the checks below show that a tree tag also
        // passes IsResource.
        int tree = Entity((ulong)ResourceTypeTags.tree);
        int scrap = Entity((ulong)ResourceTypeTags.scrap);
        int plant = Entity((ulong)ResourceTypeTags.plant);
        int unit = Entity(EcsEntityType.UNIT);
        int timer = Entity(EcsEntityType.TIMER);
        int slot = Entity(EcsEntityType.RESOURCE_SLOT);

        Assert.True(world.IsBuilding(building));
        Assert.False(world.IsConstructionSite(building));
        Assert.True(world.IsConstructionSite(site));
        Assert.True(world.IsSettler(settler));
        Assert.False(world.IsBuilding(tree));
        Assert.False(world.IsSettler(tree));
        Assert.True(world.IsResource(tree));
        Assert.True(world.IsTree(tree));
        Assert.False(world.IsScrap(tree));
        Assert.True(world.IsScrap(scrap));
        Assert.True(world.IsPlant(plant));
        Assert.False(world.IsResourceRuin(plant));
        Assert.True(world.IsUnit(unit));
        Assert.False(world.IsResource(unit));
        Assert.True(world.IsTimer(timer));
        Assert.False(world.IsResourceSlot(timer));
        Assert.True(world.IsResourceSlot(slot));
    }

    [Fact]
    public void OnlyTheListedTypesAreValid()
    {
        // A resource tag with a subtype bit is valid. TIMER, and RUIN with bit 40, are not, even
        // though TIMER works as a tag in the test above.
        Assert.True(EcsEntityType.IsValidEntityType(EcsEntityType.RESOURCE | (1UL << 29)));
        Assert.True(EcsEntityType.IsValidEntityType(EcsEntityType.NO_TYPE));
        Assert.False(EcsEntityType.IsValidEntityType(EcsEntityType.TIMER));
        Assert.False(EcsEntityType.IsValidEntityType(EcsEntityType.RUIN | (1UL << 40)));
    }

    [Fact]
    public void UnityEntityFindsTheWorldOfItsEntity()
    {
        var first = new EcsWorld();
        var second = new EcsWorld();
        // The first world also gets an entity, so both worlds hold one, yet GetWorld still returns
        // the world the entity came from.
        first.NewEntity();
        var unityEntity = new GameObject("settler").AddComponent<UnityEntity>();
        unityEntity.entity = second.NewEntity();

        Assert.Same(second, unityEntity.GetWorld());
        Assert.Equal(unityEntity.entity, unityEntity.GetEntity());
    }
}
