/// <summary>
/// The entity types that an entity definition's string id names by its prefix, as tags in the
/// layout of EcsEntityType: the type in the low 4 bits.
/// </summary>
public enum EntityType : ulong
{
    notype = EcsEntityType.NO_TYPE,
    building = EcsEntityType.BUILDING,
    settler = EcsEntityType.SETTLER,
    resource = EcsEntityType.RESOURCE,
    unit = EcsEntityType.UNIT,
    resourceslot = EcsEntityType.RESOURCE_SLOT,
    effect = EcsEntityType.EFFECT,
    ruinSet = EcsEntityType.RUIN,
}

/// <summary>
/// Resource subtypes: RESOURCE plus the subtype's own tag bit, as EcsEntityType tests them.
/// </summary>
public enum ResourceTypeTags : ulong
{
    plant = EcsEntityType.RESOURCE | (1UL << 28),
    tree = EcsEntityType.RESOURCE | (1UL << 29),
    scrap = EcsEntityType.RESOURCE | (1UL << 30),
    ruin = EcsEntityType.RESOURCE | (1UL << 31),
    settlerCorpse = EcsEntityType.RESOURCE | (1UL << 32),
}

/// <summary>
/// The settlers proper; other settler_ ids are units.
/// </summary>
public enum SettlerTypeTags : ulong
{
    adult = EcsEntityType.SETTLER,
    child = EcsEntityType.SETTLER,
}

/// <summary>
/// Resource slot subtypes by the ground they lie on: RESOURCE_SLOT plus the subtype's tag bit.
/// </summary>
public enum ResourceSlotTags : ulong
{
    mountain = EcsEntityType.RESOURCE_SLOT | (1UL << 28),
    flatland = EcsEntityType.RESOURCE_SLOT | (1UL << 29),
    lake = EcsEntityType.RESOURCE_SLOT | (1UL << 30),
}
