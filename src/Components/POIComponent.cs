/*
 * Holds a POI's id, state and sector id, plus flags for metadata and auto-solving, and is
 * serialized in EZInterWorld.
 */
#region

using System;
using SharedData.Data.POIs;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world: "EZInterWorld", order: 116, DontExposeToUnity = true, Serialize = true)]
    public struct POIComponent
    {
        public int poiId;
        public POIState poiState;
        public bool hasMetadata;
        public bool wasAutoSolved;
        public int sectorID;
    }
}
