/* IMPORTANT: WHEN ADDING A NEW COMPONENT, UPDATE THIS DOCUMENTATION AND "destroyWorld()" IN EditorMenu.cs */

/*      Bit patterns
        ID:0 - Transform
        ID:1 - Render
        ID:2 - Dirty
        ID:3 - DataWatch
        ID:4 - Timer*/

public class SharedComponents
{
    /// <summary>
    /// Every ID defined in this file, shared or per-world, lies from 0 to 127, below this value.
    /// Each world's highest ID, GLOBAL_COMPONENTS + 90, is 127, which is MAX_COMPONENTS - 1.
    /// </summary>
    public const int MAX_COMPONENTS = 128;
    /// <summary>
    /// Shared IDs count upward from 0. Every world class inherits them, so
    /// EZEcsWorldInfo.TRANSFORM_COMPONENT is also 0.
    /// </summary>
    public const int TRANSFORM_COMPONENT = 0;
    public const int RENDER_COMPONENT = 1;
    public const int DIRTY_COMPONENT = 2;
    public const int DATAWATCH_COMPONENT = 3;
    public const int TIMER_COMPONENT = 4;
    public const int VISUAL_COMPONENT = 5;
    public const int ENTITY_GROUP = 6;
    public const int TIMER_SETFLAG_AFTER_FINISH = 7;
    public const int DEBUFF_COMPONENT = 8;
    public const int TRANSFORM_CHANGED_COMPONENT = 9;
    public const int COLLIDER_COMPONENT = 10;
    public const int ITERATIONS_COMPONENT = 11;
    public const int ENTITY_DEFINITION_COMPONENT = 12;
    public const int PATH_COMPONENT = 13;
    public const int PATHFINDER_COMPONENT = 14;
    public const int REQUEST_PATH_COMPONENT = 15;
    public const int ON_PATH_READY_COMPONENT = 16;
    public const int COARSE_GRID_COMPONENT = 17;
    public const int STOP_PATHFINDER_COMPONENT = 18;
    public const int PATROL_COMPONENT = 19;
    public const int ENTITY_INFO = 20;
    public const int AMBIENTSOUND_COMPONENT = 21;
    public const int ONCLICKSOUND_COMPONENT = 22;
    public const int CHILDREN_COMPONENT = 23;
    public const int CHANGE_GROUND_TYPE_COMPONENT = 24;
    public const int HIGHLIGHTING_COMPONENT = 25;
    public const int CHANGED_COMPONENT = 26;
    public const int LOCKED_ENTITY_COMPONENT = 27;
    public const int CHANGE_ANIMATION_COMPONENT = 28;
    public const int ANIMATION_PATHFINDER_COMPONENT = 29;
    public const int UNIT_RELEVANT_COMPONENT = 30;
    public const int PARENT_COMPONENT = 31;
    public const int NAV_GRAPH_CUT_COMPONENT = 32;
    public const int LIGHTS_COMPONENT = 33;
    public const int AUDIO_VEHICLE_COMPONENT = 34;
    public const int EFFECT_COMPONENT = 35;
    public const int TIMEOUT_COMPONENT = 36;
    public const int CUSTOM_NAME_COMPONENT = 37;

    /// <summary>
    /// This equals the highest shared ID, CUSTOM_NAME_COMPONENT (37), not the count of shared IDs,
    /// which is 38. All four world ranges are anchored on it. Raising it by one would move every
    /// world's top ID to 128, outside 0 to 127.
    /// </summary>
    public const int GLOBAL_COMPONENTS = 37;

    public const string GLOBAL_WORLD_NAME = "Global";
}

public class EZEcsWorldInfo : SharedComponents
{
    public const string NAME = "EZEcsWorld";

    /*  PLACE NEW COMPONENTS AFTER THIS */
    public const int BUILDING_CATEGORY = GLOBAL_COMPONENTS + 90;
    /// <summary>
    /// Each ID is one below the one before it, so this world covers 127 down to 86, 42 IDs in all.
    /// Adding a line after TOWNCENTER_COMPONENT takes 85 and leaves every existing ID unchanged.
    /// Inserting a line higher up renumbers every constant below it.
    /// </summary>
    public const int BUILDING_COSTS = BUILDING_CATEGORY - 1;
    public const int BUILDING_CONSTRUCTION = BUILDING_COSTS - 1;
    public const int PRODUCTION_COMPONENT = BUILDING_CONSTRUCTION - 1;
    public const int WORKERS_COMPONENT = PRODUCTION_COMPONENT - 1;
    public const int RESOURCE_REQUIREMENTS_COMPONENT = WORKERS_COMPONENT - 1;
    public const int ENTITY_REQUIREMENTS_COMPONENT = RESOURCE_REQUIREMENTS_COMPONENT - 1;
    public const int CONVERT_RESOURCES = ENTITY_REQUIREMENTS_COMPONENT - 1;
    public const int SPAWN_ENTITY_COMPONENT = CONVERT_RESOURCES - 1;
    public const int FIELD_OF_INFLUENCE_COMPONENT = SPAWN_ENTITY_COMPONENT - 1;
    public const int CONSUME_ENTITY_COMPONENT = FIELD_OF_INFLUENCE_COMPONENT - 1;
    public const int TARGET_COMPONENT = CONSUME_ENTITY_COMPONENT - 1;
    public const int STORAGE_COMPONENT = TARGET_COMPONENT - 1;
    public const int FLUFF_REQUEST_COMPONENT = STORAGE_COMPONENT - 1;
    public const int CANCEL_FLUFF_COMPONENT = FLUFF_REQUEST_COMPONENT - 1;
    public const int PROCESSING_FLUFF_COMPONENT = CANCEL_FLUFF_COMPONENT - 1;
    public const int BONE_ATTACHMENT_COMPONENT = PROCESSING_FLUFF_COMPONENT - 1;
    public const int GRID_SIZE_COMPONENT = BONE_ATTACHMENT_COMPONENT - 1;
    public const int TOWNCENTER_CONNECTION_COMPONENT = GRID_SIZE_COMPONENT - 1;
    public const int ZONESTATE_INFLUENCE_COMPONENT = TOWNCENTER_CONNECTION_COMPONENT - 1;
    public const int ZONE_SPECIALIZATION_COMPONENT = ZONESTATE_INFLUENCE_COMPONENT - 1;
    public const int RESOURCESLOT_REQUIREMENT_COMPONENT = ZONE_SPECIALIZATION_COMPONENT - 1;
    public const int RESOURCESLOT_COMPONENT = RESOURCESLOT_REQUIREMENT_COMPONENT - 1;
    public const int ENTITY_OCCUPATION_COMPONENT = RESOURCESLOT_COMPONENT - 1;
    public const int ENTITY_OCCUPIED_BY_COMPONENT = ENTITY_OCCUPATION_COMPONENT - 1;
    public const int GROUND_REQUIREMENT_COMPONENT = ENTITY_OCCUPIED_BY_COMPONENT - 1;
    public const int BUILDING_WARNING_COMPONENT = GROUND_REQUIREMENT_COMPONENT - 1;
    /// <summary>
    /// CHARACTER_COMPONENT is 100 here but 112 in EZIntermediateWorldInfo; each world computes its
    /// own value for the same name.
    /// </summary>
    public const int CHARACTER_COMPONENT = BUILDING_WARNING_COMPONENT - 1;
    public const int PRODUCTION_QUEUE_COMPONENT = CHARACTER_COMPONENT - 1;
    public const int MANUAL_PRODUCTION_COMPONENT = PRODUCTION_QUEUE_COMPONENT - 1;
    public const int BUILDING_UPGRADE_COMPONENT = MANUAL_PRODUCTION_COMPONENT - 1;
    public const int CELL_PRODUCTION_COMPONENT = BUILDING_UPGRADE_COMPONENT - 1;
    public const int NEEDS_RESOURCE_CLEANING_COMPONENT = CELL_PRODUCTION_COMPONENT - 1;
    public const int RESOURCE_CLEANER_COMPONENT = NEEDS_RESOURCE_CLEANING_COMPONENT - 1;
    /// <summary>
    /// ZONE_BUFF_COMPONENT is 93 here but 127 in EZVegetationWorldInfo.
    /// </summary>
    public const int ZONE_BUFF_COMPONENT = RESOURCE_CLEANER_COMPONENT - 1;
    public const int BUFF_TRIGGER_COMPONENT = ZONE_BUFF_COMPONENT - 1;
    public const int FIELD_OF_INFLUENCE_MALUS_COMPONENT = BUFF_TRIGGER_COMPONENT - 1;
    public const int BUILDING_INHABITANTS_COMPONENT = FIELD_OF_INFLUENCE_MALUS_COMPONENT - 1;
    public const int ANIMATION_BUILDING_COMPONENT = BUILDING_INHABITANTS_COMPONENT - 1;
    public const int FLUFF_PATH_COMPONENT = ANIMATION_BUILDING_COMPONENT - 1;
    public const int BUILDING_PROXIMITY_COMPONENT = FLUFF_PATH_COMPONENT - 1;
    /// <summary>
    /// The lowest ID in this world, 86. The chain could keep counting down to 38 before it reached
    /// the shared range, which ends at 37.
    /// </summary>
    public const int TOWNCENTER_COMPONENT = BUILDING_PROXIMITY_COMPONENT - 1;
}

// WARNING: HAS OVERLAPPING IDS WITH OTHER WORLDS
public class EZVegetationWorldInfo : SharedComponents
{
    public const string NAME = "EZVegetationWorld";
    
    /* PLACE NEW COMPONENTS AFTER THIS*/
    public const int ZONE_BUFF_COMPONENT = GLOBAL_COMPONENTS + 90;
    /// <summary>
    /// This world covers 127 down to 121 (RUIN_SET_GROUND_TYPES_COMPONENT), seven IDs. Its 127 is
    /// BUILDING_CATEGORY in EZEcsWorldInfo, UNIT_COMPONENT in EZIntermediateWorldInfo and
    /// BUILDING_MODE_COMPONENT in EZMiscWorldInfo.
    /// </summary>
    public const int RUIN_SET_ENTITY_COMPONENT = ZONE_BUFF_COMPONENT - 1;
    /// <summary>
    /// FLUFF_PATH_COMPONENT is 125 here but 88 in EZEcsWorldInfo.
    /// </summary>
    public const int FLUFF_PATH_COMPONENT = RUIN_SET_ENTITY_COMPONENT - 1;
    public const int GROW_COMPONENT = FLUFF_PATH_COMPONENT - 1;
    public const int SPAWN_CHILD_ENTITY_COMPONENT = GROW_COMPONENT - 1;
    public const int RUIN_SET_COMPONENT = SPAWN_CHILD_ENTITY_COMPONENT - 1;
    public const int RUIN_SET_GROUND_TYPES_COMPONENT = RUIN_SET_COMPONENT - 1;
}

// WARNING: HAS OVERLAPPING IDS WITH OTHER WORLDS
public class EZIntermediateWorldInfo : SharedComponents
{
    public const string NAME = "EZInterWorld";
    
    public const int UNIT_COMPONENT = GLOBAL_COMPONENTS + 90;
    /// <summary>
    /// This world covers 127 down to 104 (RUIN_SET_COMPONENT), 24 IDs.
    /// SLOT_BASED_INVENTORY_COMPONENT is 126 here but 125 in EZMiscWorldInfo.
    /// </summary>
    public const int SLOT_BASED_INVENTORY_COMPONENT = UNIT_COMPONENT - 1;
    public const int HEALTH_COMPONENT = SLOT_BASED_INVENTORY_COMPONENT - 1;
    public const int WEAPON_COMPONENT = HEALTH_COMPONENT - 1;
    public const int TRADE_ROUTE_COMPONENT = WEAPON_COMPONENT - 1;
    public const int TRADINGPOST_COMPONENT = TRADE_ROUTE_COMPONENT - 1;
    public const int POI_INTERACTABLE_COMPONENT = TRADINGPOST_COMPONENT - 1;
    public const int TRADE_SESSION_COMPONENT = POI_INTERACTABLE_COMPONENT - 1; // Is required if entity is being traded with (prep for more interactions)
    public const int RUIN_VISUAL_COMPONENT = TRADE_SESSION_COMPONENT -1;
    public const int MOVING_TO_POI_INTERACTION_COMPONENT = RUIN_VISUAL_COMPONENT - 1;
    public const int SETTLER_INVENTORY_CONSUMPTION_COMPONENT = MOVING_TO_POI_INTERACTION_COMPONENT - 1;
    public const int POI_COMPONENT = SETTLER_INVENTORY_CONSUMPTION_COMPONENT - 1;
    public const int MOVING_POI_INTERACTABLE_COMPONENT = POI_COMPONENT - 1;
    public const int POI_TRIGGER_AREA_COMPONENT = MOVING_POI_INTERACTABLE_COMPONENT - 1;
    /// <summary>
    /// RUIN_SET_ENTITY_COMPONENT is 113 here but 126 in EZVegetationWorldInfo. RUIN_SET_COMPONENT
    /// is 104 here but 122 in that world.
    /// </summary>
    public const int RUIN_SET_ENTITY_COMPONENT = POI_TRIGGER_AREA_COMPONENT - 1;
    public const int CHARACTER_COMPONENT = RUIN_SET_ENTITY_COMPONENT - 1;
    public const int PATH_PREVIEW_COMPONENT = CHARACTER_COMPONENT - 1;
    public const int POI_RESOURCE_PRODUCTION_COMPONENT = PATH_PREVIEW_COMPONENT - 1;
    public const int UNIT_PROXIMITY_COMPONENT = POI_RESOURCE_PRODUCTION_COMPONENT - 1;
    public const int POI_INVENTORY_COMPONENT = UNIT_PROXIMITY_COMPONENT - 1;
    public const int RUIN_VISUAL_PARENT_COMPONENT = POI_INVENTORY_COMPONENT - 1;
    public const int VEHICLE_PHYSICS_COMPONENT = RUIN_VISUAL_PARENT_COMPONENT - 1;
    public const int EXPEDITION_FLOATING_UI_COMPONENT = VEHICLE_PHYSICS_COMPONENT - 1;
    public const int RUIN_SET_COMPONENT = EXPEDITION_FLOATING_UI_COMPONENT - 1;
}

// WARNING: HAS OVERLAPPING IDS WITH OTHER WORLDS
public class EZMiscWorldInfo : SharedComponents
{
    public const string NAME = "EZMiscWorld";

    public const int BUILDING_MODE_COMPONENT = GLOBAL_COMPONENTS + 90;
    /// <summary>
    /// This world covers 127 down to 123 (MAIN_MENU_RUIN_SET_COMPONENT), five IDs.
    /// GRID_SIZE_COMPONENT is 126 here but 110 in EZEcsWorldInfo.
    /// </summary>
    public const int GRID_SIZE_COMPONENT = BUILDING_MODE_COMPONENT - 1;
    public const int SLOT_BASED_INVENTORY_COMPONENT = GRID_SIZE_COMPONENT - 1;
    public const int CELL_PRODUCTION_MODE_COMPONENT = SLOT_BASED_INVENTORY_COMPONENT - 1;
    public const int MAIN_MENU_RUIN_SET_COMPONENT = CELL_PRODUCTION_MODE_COMPONENT - 1;
}
