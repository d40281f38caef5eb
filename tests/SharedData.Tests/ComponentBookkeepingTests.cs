/*
 * Exercises the bookkeeping methods of several components through one sequence of calls each, then
 * asserts on their public fields. The cases cover warning bit flags, a fixed-capacity set of
 * production cells with a log of removed cells, row-major ground-type grids, change flags, child
 * and group entity lists, settler and request lists, inventories and resource requirements, a
 * production queue, and recipe comparison. Every expected value follows from the order of the
 * calls before it.
 */
using System.Collections.Generic;
using Components;
using Data;
using SharedData.Data.RuinSets;
using UnityEngine;
using Xunit;

public class ComponentBookkeepingTests
{
    [Fact]
    public void BuildingWarningsKeepTheirOwnBits()
    {
        var warning = new BuildingWarningComponent();
        warning.SetNoWorkers(true);
        warning.SetLimitReached(true);
        // The return value is expected to report whether the flags changed: the first drought call
        // gives true and the repeat gives false. Setting raining afterwards replaces drought,
        // since HasZoneStateDrought then reads false.
        Assert.True(warning.SetZoneStateWarningFlags(BuildingWarningComponent.WARNING_NULLABLE_ZONESTATE_DROUGHT));
        Assert.False(warning.SetZoneStateWarningFlags(BuildingWarningComponent.WARNING_NULLABLE_ZONESTATE_DROUGHT));
        Assert.True(warning.SetZoneStateWarningFlags(BuildingWarningComponent.WARNING_NULLABLE_ZONESTATE_RAINING));

        Assert.True(warning.HasZoneStateRaining());
        Assert.False(warning.HasZoneStateDrought());
        Assert.True(warning.HasNoWorkers());
        warning.SetNoWorkers(false);
        warning.SetLimitReached(false);
        Assert.False(warning.HasMissingRequirements());
        // With the worker and limit bits cleared, only the raining zone-state bit is left, and it
        // still counts as a warning. Passing 0 clears it and every warning with it.
        Assert.True(warning.HasWarnings());
        warning.SetZoneStateWarningFlags(0);
        Assert.False(warning.HasWarnings());
    }

    [Fact]
    public void CellsAreAddedRemovedAndCarriedOver()
    {
        var cells = new CellProductionComponent
        {
            maxCells = 4,
            cellPositions = new CellProductionComponent.CellPos[0],
            meshInstances = new uint[0],
            ripeness = new float[0],
            originalMeshIDs = new byte[0],
            _removedCells = new CellProductionComponent.RemovedCell[0],
            _removedCellDetailMeshIDs = new byte[0],
        };
        // AddCell takes x, y and a ripeness value, and grows the per-cell arrays, which start
        // empty here.
        cells.AddCell(1, 2, 0.1f);
        cells.AddCell(3, 4, 0.2f);
        cells.AddCell(5, 6, 0.3f);
        cells.meshInstances[0] = 11;
        // originalMeshIDs is treated as 16 bytes per cell, so index 2 * 16 is the first byte of
        // the third cell's block.
        cells.originalMeshIDs[2 * 16] = 9;

        // Removing the first cell is expected to move the last cell into its slot instead of
        // shifting the rest. Its x of 5, ripeness of 0.3 and mesh byte 9 all appear at index 0,
        // and the removed cell's mesh instance 11 and position are logged in _removedCells.
        cells.RemoveCell(1, 2);

        Assert.Equal(2, cells.cellCount);
        // CellCountFactor is cellCount over maxCells, here 2 / 4 = 0.5.
        Assert.Equal(0.5f, cells.CellCountFactor);
        Assert.Equal(5, cells.cellPositions[0].x);
        Assert.Equal(0.3f, cells.ripeness[0]);
        Assert.Equal(9, cells.originalMeshIDs[0]);
        Assert.Equal(11u, cells._removedCells[0].meshInstanceID);
        Assert.Equal(1, cells._removedCells[0].cellPos.x);

        // Upgrade is expected to carry the cell count over from the old component while keeping
        // the new maxCells of 8.
        var upgraded = new CellProductionComponent { maxCells = 8 };
        upgraded.Upgrade(cells);
        Assert.Equal(2, upgraded.cellCount);
        Assert.Equal(8, upgraded.maxCells);
        var loaded = cells;
        // AfterLoad is expected to take maxCells 6 from the given component. After
        // OnSavegameLoaded, meshInstances should hold 16 zeroed entries.
        loaded.AfterLoad(new CellProductionComponent { maxCells = 6, allowedGroundTypes = new[] { GroundType.ZoneFertile } });
        loaded.OnSavegameLoaded();
        Assert.Equal(6, loaded.maxCells);
        Assert.Equal(new uint[16], loaded.meshInstances);
    }

    [Fact]
    public void GroundTypeGridsAreRowMajorCopies()
    {
        var change = new ChangeGroundTypeComponent();
        change.ASSETPROJECT_Init(new GridSizeComponent { cellSize = new Vector2Int(3, 2) }, 4);
        change.SetDetailMeshID(2, 5, 7);

        var ruin = new RuinSetGroundTypesComponent();
        // InitFrom copies the grid, so writing 8 into the change component afterwards leaves the
        // ruin's value at 7.
        ruin.InitFrom(change);
        change.SetDetailMeshID(2, 5, 8);

        // A cell size of 3 by 2 with 4 gives a width of 3 * 4 = 12 and a height of 2 * 4 = 8. Cell
        // (2, 5) maps to 5 * 12 + 2 = 62, so cells are stored row by row.
        Assert.Equal(12, change.Width);
        Assert.Equal(62, change.GetCellIndex(2, 5));
        Assert.Equal(8, change.GetDetailMeshID(2, 5));
        var cell = new RuinVisual.Vector2Byte(2, 5);
        Assert.Equal(7, ruin.groundTypes[ruin.GetCellIndex(ref cell)]);
        Assert.Equal(8f, ruin.Height);
    }

    [Fact]
    public void ChangeFlagsChildrenAndGroupsCollect()
    {
        var changed = new ChangedComponent();
        // IsChanged with RECALCULATE_PROXIMITY_BOTH is expected to be true only once both the area
        // flag and the entity flag are marked, so every bit of the mask must be set.
        changed.MarkAsChanged(ChangedComponent.Changed.RECALCULATE_PROXIMITY_FOR_AREA);
        Assert.False(changed.IsChanged(ChangedComponent.Changed.RECALCULATE_PROXIMITY_BOTH));
        changed.MarkAsChanged(ChangedComponent.Changed.RECALCULATE_PROXIMITY_FOR_ENTITY);
        Assert.True(changed.IsChanged(ChangedComponent.Changed.RECALCULATE_PROXIMITY_BOTH));

        var children = new ChildrenComponent();
        // AddChildren appends the 1 again without skipping it, and RemoveChild removes only the
        // first occurrence, which leaves 2 then 1.
        children.AddChild(1);
        children.AddChildren(new[] { 2, 1 });
        Assert.True(children.RemoveChild(1));
        Assert.Equal(new List<int> { 2, 1 }, children.childEntities);

        var group = new EntityGroupComponent();
        Assert.Equal(0, group.EntityAmount);
        group.AddEntity(4);
        group.AddEntity(5);
        // Removing 4 shifts 5 down to index 0.
        group.RemoveEntity(4);
        Assert.Equal(5, group.GetEntityAt(0));
        Assert.False(group.HasEntity(4));

        var fluff = new FluffRequestComponent { pendingRequests = new List<int>(), settlers = new List<int>(), settlersOnSite = new List<int>() };
        FluffRequestComponent.AddSettler(ref fluff, 3);
        // Adding settler 3 twice keeps one entry, so duplicates are skipped. Removing pending
        // request 8, which was never added, leaves 9 in place.
        FluffRequestComponent.AddSettler(ref fluff, 3);
        FluffRequestComponent.AddOnSiteSettler(ref fluff, 3);
        FluffRequestComponent.AddPendingRequest(ref fluff, 9);
        FluffRequestComponent.RemoveOnSiteSettler(ref fluff, 3);
        FluffRequestComponent.RemovePendingRequest(ref fluff, 8);
        Assert.Single(fluff.settlers);
        Assert.Empty(fluff.settlersOnSite);
        Assert.Single(fluff.pendingRequests);
        FluffRequestComponent.RemoveSettler(ref fluff, 3);
        Assert.Empty(fluff.settlers);
        // HarvestCell is expected to be among the types listed in
        // fluffRequestType_moveBackToRequester.
        Assert.Contains((int)FluffRequestComponent.FluffRequestType.HarvestCell, FluffRequestComponent.fluffRequestType_moveBackToRequester);
    }

    [Fact]
    public void InventoriesAndRequirementsExchangeResources()
    {
        var poi = new POIInventoryComponent { inventory = new ResourceAmount[0] };
        // Entries with the same id are merged, so 5 + 2 of id 1 gives 7 in two entries overall.
        poi.AddResources(new List<ResourceAmount> { new ResourceAmount(1, 5), new ResourceAmount(2, 3), new ResourceAmount(1, 2) });
        // Removing 10 of id 2 when only 3 are held is expected to leave 0 rather than a negative
        // amount. The entry itself stays, since the length is still 2.
        poi.RemoveResource(new ResourceAmount(2, 10));
        Assert.Equal(2, poi.inventory.Length);
        Assert.Equal(7, poi.GetResourceAmount(1));
        Assert.Equal(0, poi.GetResourceAmount(2));
        Assert.Equal(0, poi.GetResourceAmount(3));
        Assert.True(poi.HasResources());

        var requirements = new ResourceRequirementsComponent();
        requirements.SetResources(new[] { new ResourceAmount(1, 3), new ResourceAmount(2, 4) });
        var offered = new[] { new ResourceAmount(1, 5), new ResourceAmount(9, 1) };
        // Application happens in place on the offered array. Id 1 gives up the 3 it needs, leaving
        // 2 offered, 0 needed and 3 exchanged, while id 9 is not needed and stays untouched. The
        // call returns true even though 4 of id 2 are still missing.
        Assert.True(requirements.TryToApplyResources(offered));
        Assert.Equal(2, offered[0].Amount);
        Assert.Equal(0, requirements.neededResources[0].Amount);
        Assert.Equal(3, requirements.exchangedResources[0].Amount);
        // An offer that holds only the unneeded id 9 applies nothing and gives false.
        Assert.False(requirements.TryToApplyResources(new[] { new ResourceAmount(9, 1) }));

        var queue = new ProductionQueueComponent { maxQueueElements = 3 };
        Assert.Equal(3, queue.SlotsLeft);
        queue.AddIdxToSlot(4);
        queue.AddIdxToSlot(5);
        queue.AddIdxToSlot(6);
        // Removing slot 1 drops the 5, leaving 4 then 6.
        queue.RemoveSlotAt(1);
        // Passing false only peeks at the next element, so the following call still returns 4
        // before 6. After both are taken, all 3 slots are free again.
        Assert.Equal(4, queue.NextQueueElement(false));
        Assert.Equal(4, queue.NextQueueElement());
        Assert.Equal(6, queue.NextQueueElement());
        Assert.Equal(3, queue.SlotsLeft);
    }

    [Fact]
    public void RecipesCompareByTheirResources()
    {
        ConvertResourceRecipe Recipe(ResourceAmount[] input, ResourceAmount[] output) => new ConvertResourceRecipe { inputResources = input, outputResources = output, workTime = 2f };
        var wood = new[] { new ResourceAmount(1, 2) };
        var planks = new[] { new ResourceAmount(2, 1) };
        var a = Recipe(wood, planks);
        var b = Recipe(new[] { new ResourceAmount(1, 2) }, new[] { new ResourceAmount(2, 5) });

        // a and b differ only in the output amount, 1 against 5, so they are unequal but share
        // input and output types.
        Assert.NotEqual(a, b);
        Assert.True(a.SameOutputResourcesTypesAs(b));
        Assert.True(a.SameInputResourcesTypesAs(b));
        // A null output array is expected to match only another null output, not the planks array.
        Assert.False(Recipe(wood, null).SameOutputResourcesTypesAs(a));
        Assert.False(a.SameOutputResourcesTypesAs(Recipe(wood, new[] { new ResourceAmount(3, 1) })));
        // Only the outputs count for the output comparison, so a null input makes no difference.
        Assert.True(Recipe(null, planks).SameOutputResourcesTypesAs(Recipe(wood, planks)));
        Assert.True(Recipe(wood, null).SameOutputResourcesTypesAs(Recipe(null, null)));
        // Equality compares array contents, so fresh arrays with the same ids and amounts are
        // equal.
        Assert.Equal(a, Recipe(new[] { new ResourceAmount(1, 2) }, new[] { new ResourceAmount(2, 1) }));
        // When input and output share id 1, the UI amount is expected to be output minus input: 0
        // - 2 = -2.
        Assert.Equal(new ResourceAmount(1, -2), Recipe(wood, new[] { new ResourceAmount(1, 0) }).GetOutputAmountForUI());
        Assert.True(new[] { a }.Contains(Recipe(wood, planks)));

        var converter = new ConvertResourcesComponent { recipes = new[] { a, b } };
        // Upgrade is expected to take currentRecipeIdx 1 from the old component, which makes b the
        // current recipe.
        converter.Upgrade(new ConvertResourcesComponent { currentRecipeIdx = 1 });
        Assert.Equal(b, converter.currentRecipe);

        var workers = new WorkersComponent { currentWorkerAmount = 3 };
        // Init is expected to set maxWorkerAmount to 10, and Upgrade keeps that value over the old
        // 99. storedTarget 4 comes from the old component, and by the end currentWorkerAmount has
        // dropped from 3 to 0.
        workers.Init(7, 10);
        workers.Upgrade(new WorkersComponent { storedTarget = 4, maxWorkerAmount = 99 });
        Assert.Equal(0, workers.currentWorkerAmount);
        Assert.Equal(4, workers.storedTarget);
        Assert.Equal(10, workers.maxWorkerAmount);
    }
}
