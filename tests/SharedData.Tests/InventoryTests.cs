/*
 * Checks SlotBasedInventoryComponent on a vehicle entity: how resources spread over slots with a
 * per-slot limit, and how settlers moving in and out add or remove the vehicle-with-settlers tag.
 * Every test builds a fresh world and bus through Bus. The only state shared between tests is the
 * pair of settler resource IDs set once in the static constructor.
 */
using Components;
using Data;
using Leopotam.EcsLite;
using Xunit;

public class InventoryTests
{
    private const int Adult = 1001;
    private const int Child = 1002;
    private const int Wood = 7;
    /// <summary>
    /// The unit tag with bit 29 set; HasTagAll on it is how the tests check for a vehicle carrying
    /// settlers.
    /// </summary>
    private const ulong VehicleWithSettlers = EcsEntityType.UNIT | (1UL << 29);

    static InventoryTests()
    {
        ModIndexAccess.res_adult = Adult;
        ModIndexAccess.res_child = Child;
    }

    private static (EcsWorld, int, SlotBasedInventoryComponent) Bus()
    {
        var world = new EcsWorld();
        int bus = world.NewEntity();
        world.AddTag(bus, EcsEntityType.UNIT);
        // Three ordinary slots plus one item slot; Init binds the inventory to the bus entity
        // whose tags it updates.
        var inventory = new SlotBasedInventoryComponent { slotCount = 3, itemSlotCount = 1 };
        inventory.Init(bus);
        return (world, bus, inventory);
    }

    [Fact]
    public void SettlersBoardingAndLeavingTagTheVehicle()
    {
        var (world, bus, inventory) = Bus();

        // With a slot limit of 10, twelve adults fill slot 0 and put the remaining 2 in slot 1.
        inventory.AddResource(Adult, 12, 10, false);
        Assert.Equal(12, inventory.settlerCount);
        Assert.True(world.HasTagAll(bus, VehicleWithSettlers));
        Assert.Equal(10, inventory.GetSlotData(0).Amount);
        Assert.Equal(2, inventory.GetSlotData(1).Amount);

        inventory.RemoveResource(new ResourceAmount(Adult, 12));
        Assert.Equal(0, inventory.settlerCount);
        Assert.False(world.HasTagAll(bus, VehicleWithSettlers));
        // Removing the settler tag leaves the base unit tag in place.
        Assert.True(world.IsUnit(bus));

        inventory.AddToSlot(2, new ResourceAmount(Child, 1));
        Assert.True(world.HasTagAll(bus, VehicleWithSettlers));
        inventory.ClearSlot(2, Child);
        Assert.False(world.HasTagAll(bus, VehicleWithSettlers));
        inventory.AddToSlot(0, Adult, 2);
        inventory.RemoveFromSpecificSlot(0, Adult, 2);
        Assert.False(world.HasTagAll(bus, VehicleWithSettlers));
        inventory.AddResource(Adult, 1, 10, false);
        // An adult was just added, yet after this upgrade the settler count is 0 and the tag is
        // gone.
        inventory.UpgradeInventory(4, 0);
        Assert.Equal(0, inventory.settlerCount);
        Assert.False(world.HasTagAll(bus, VehicleWithSettlers));
    }

    [Fact]
    public void ResourcesFillSlotsUpToTheirLimit()
    {
        var (_, _, inventory) = Bus();

        // Three ordinary slots of 10 give room for exactly 30 wood, and the item flag lets 10 go
        // into the item slot.
        Assert.True(inventory.CanAddAmount(new ResourceAmount(Wood, 30), 10, false));
        Assert.False(inventory.CanAddAmount(Wood, 31, 10, false));
        Assert.True(inventory.CanAddAmount(Wood, 10, 10, true));
        inventory.AddResource(new ResourceAmount(Wood, 15), 10, false);
        inventory.AddResource(99, 4, 10, true);

        Assert.Equal(15, inventory.GetTotalResourceAmountInInventory(Wood));
        Assert.True(inventory.IsSlotEmpty(2));
        Assert.Equal(99, inventory.GetSlotData(inventory.ItemStartSlot).ResourceID);
        Assert.Equal(4, inventory.GetTotalResourceAmountInInventory(99));
        // 15 wood already in the slots leaves 30 - 15 = 15 of room, so 16 is refused.
        Assert.False(inventory.CanAddAmount(Wood, 16, 10, false));
        Assert.True(inventory.CanRemoveAmount(new ResourceAmount(Wood, 15)));
        Assert.False(inventory.CanRemoveAmount(Wood, 16));

        // Removal takes the 5 in slot 1 first and then 1 from slot 0, leaving 9 there and slot 1
        // empty.
        inventory.RemoveResource(Wood, 6);
        Assert.Equal(9, inventory.GetSlotData(0).Amount);
        Assert.True(inventory.IsSlotEmpty(1));

        var clone = inventory.CloneInventory();
        // The clone is independent: emptying it leaves the original's 9 wood untouched.
        clone.RemoveResource(Wood, 9);
        Assert.Equal(9, inventory.GetTotalResourceAmountInInventory(Wood));
        Assert.Equal(0, clone.GetTotalResourceAmountInInventory(Wood));
    }
}
