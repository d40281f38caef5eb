/*
 * Numbers the query kinds 0 to 13 as uint constants, counts them in TOTAL_QUERY_COUNT and groups
 * six kinds into a lookup set.
 */
using System.Collections.Generic;

public static class Query {
    public const uint QUERYTYPE_BUILDING = 0;
    public const uint QUERYTYPE_PRODUCTION_BUILDING = 1;
    public const uint QUERYTYPE_DAMAGED_BUILDING = 2;
    public const uint QUERYTYPE_SETTLER = 3;
    public const uint QUERYTYPE_STORAGE = 4;
    public const uint QUERYTYPE_RESOURCE = 5;
    public const uint QUERYTYPE_TREE = 6;
    public const uint QUERYTYPE_PLANT = 7;
    public const uint QUERYTYPE_SCRAP = 8;
    public const uint QUERYTYPE_CLEANER = 9;
    public const uint QUERYTYPE_ZONEBUFF = 10;
    public const uint QUERYTYPE_BUILDING_WITH_ROADCONNECTION = 11;
    public const uint QUERYTYPE_SETTLER_CORPSE = 12;
    public const uint QUERYTYPE_ANIMAL = 13;

    /// <summary>
    /// Equals the number of kinds, 0 through 13, which is one more than the highest value. It stays
    /// correct only if it is raised whenever a kind is added.
    /// </summary>
    public const uint TOTAL_QUERY_COUNT = 14;

    /// <summary>
    /// Holds resource, tree, plant, scrap, settler corpse and animal; the other eight kinds are not
    /// in it.
    /// </summary>
    public static readonly HashSet<uint> __QUERYTYPE_VEGETATION_QUERIES = new HashSet<uint> { QUERYTYPE_RESOURCE, QUERYTYPE_TREE, QUERYTYPE_PLANT, QUERYTYPE_SCRAP, QUERYTYPE_SETTLER_CORPSE, QUERYTYPE_ANIMAL };
}
