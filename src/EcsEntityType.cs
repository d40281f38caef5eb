/*
 * Names numeric entity types and adds EcsWorld extension methods that test an entity against them.
 * Each Is* method passes HasTagAll a type constant, and some OR it with one higher flag bit (28 to
 * 31 for resources, 47 for buildings), so the type and that flag are asked for together.
 * IsValidEntityType works on a raw tag instead: it keeps the tag's low four bits and looks them up
 * in ValidEntityTypes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using Leopotam.EcsLite;
using UnityEngine;

public static class EcsEntityType {
    /// <summary>
    /// The values run from 0 to 9. IsValidEntityType reads a type from only the low four bits, so
    /// any type code must stay within 0 to 15.
    /// </summary>
    public const ulong NO_TYPE = 0;
    public const ulong BUILDING = 1;
    public const ulong SETTLER = 2;
    public const ulong RESOURCE = 3;
    public const ulong TEMP_ENTITY = 4;
    public const ulong UNIT = 5;
    public const ulong TIMER = 6;
    public const ulong RESOURCE_SLOT = 7;
    public const ulong EFFECT = 8;
    public const ulong RUIN = 9;
    
    /// <summary>
    /// Only five of the ten types count as valid here. TEMP_ENTITY, TIMER, RESOURCE_SLOT, EFFECT
    /// and RUIN all make IsValidEntityType return false.
    /// </summary>
    public static readonly HashSet<ulong> ValidEntityTypes = new HashSet<ulong>{NO_TYPE, BUILDING, SETTLER, RESOURCE, UNIT};
    /// <summary>
    /// Maps each of the ten type constants to a display string for debug text.
    /// </summary>
    public static Dictionary<ulong, string> DEBUGONLY_entityType2String = new Dictionary<ulong, string> {
        { NO_TYPE, "NO_TYPE"},
        { BUILDING, "BUILDING"},
        { SETTLER, "SETTLER"},
        { RESOURCE, "RESOURCE"},
        { UNIT, "UNIT"},
        { TIMER, "TIMER"},
        { RESOURCE_SLOT, "RESOURCE_SLOT"},         
        { TEMP_ENTITY, "TEMP_ENITY"},         
        { EFFECT, "EFFECT"},
        { RUIN, "RUIN"}
    };

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsBuilding(this EcsWorld world, int entity) {
        // HasTagAll compares the type in the low 4 bits as a whole number, so RESOURCE (3) does
        // not match BUILDING (1) or SETTLER (2); the flag bits above must all be set.
        return world.HasTagAll(entity, BUILDING);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsResource(this EcsWorld world, int entity)
    {
        return world.HasTagAll(entity, RESOURCE);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsResourceSlot(this EcsWorld world, int entity)
    {
        return world.HasTagAll(entity, RESOURCE_SLOT);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsSettler(this EcsWorld world, int entity)
    {
        return world.HasTagAll(entity, SETTLER);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsConstructionSite(this EcsWorld world, int entity)
    {
        // BUILDING and bit 47 go into one mask, so the entity needs both. Checking for BUILDING
        // alone is what IsBuilding does.
        return world.HasTagAll(entity, BUILDING | (1UL << 47));
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsPlant(this EcsWorld world, int entity)
    {
        // The plant, tree, scrap and resource-ruin checks pair RESOURCE with bits 28, 29, 30 and
        // 31 respectively, a separate flag for each.
        return world.HasTagAll(entity, RESOURCE | (1UL << 28));
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsTree(this EcsWorld world, int entity)
    {
        return world.HasTagAll(entity, RESOURCE | (1UL << 29));
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsResourceRuin(this EcsWorld world, int entity)
    {
        return world.HasTagAll(entity, RESOURCE | (1UL << 31));
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsScrap(this EcsWorld world, int entity)
    {
        return world.HasTagAll(entity, RESOURCE | (1UL << 30));
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsUnit(this EcsWorld world, int entity) {
        return world.HasTagAll(entity, UNIT);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsTimer(this EcsWorld world, int entity) {
        return world.HasTagAll(entity, TIMER);
    }

    public static bool IsValidEntityType(ulong tag) {
        // 15UL keeps bits 0 to 3. For example, RESOURCE | (1UL << 29) reduces to 3, which is
        // valid, while a tag whose low bits hold 6 (TIMER) returns false. Flag bits above bit 3
        // never change the result.
        ulong type = tag & 15UL;
        return ValidEntityTypes.Contains(type);
    }
}
