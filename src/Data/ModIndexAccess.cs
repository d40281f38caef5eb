/*
 * Holds resource, unit, building and mesh ids in static fields and offers checks that compare a
 * resource id against them.
 */
using StringIDType = StringIDAttribute.StringIDType;

namespace Data
{
    public static class ModIndexAccess
    {
        // keep in sync with what's defined in _ResID 
        #region entity ids
        public static int res_adult;
        public static int res_child;
        public static int res_corpse;

        public static int res_food;
        public static int res_water;

        public static int unit_pathfinder;

        public static int building_townCenter;
        public static int building_landingStage;

        public static int cellPlacementMesh;
        public static int cellRemovalMesh;
        #endregion
        
        /// <summary>
        /// Plain equality tests against the current static values, so the results follow whatever
        /// ids are assigned at the time of the call.
        /// </summary>
        public static bool IsSettler(int resourceId)
        {
            return resourceId == res_adult || resourceId == res_child;
        }

        public static bool IsCorpse(int resourceID)
        {
            return resourceID == res_corpse;
        }
    }
}
