/*
 * Describes one ruin set. It records where the set may spawn, as an area kind plus a bitmask of
 * sectors, and holds its size, road anchors, terrain stamp, scrap budget, ambient sound, POI sets,
 * untyped components, loot points and demolition groups. The spawn and sector helpers turn the
 * enum and the flags into yes/no placement checks. GetComponent finds a component by type in the
 * object array. RuinVisual holds one placed visual with its transform, interaction data, outline
 * polygon and the scrapmap texels inside it.
 */
using System;
using System.Collections.Generic;
using Graph.POIGraph.Data;
using Unity.Mathematics;
using UnityEngine;

namespace SharedData.Data.RuinSets
{
    [Serializable]
    public struct IngameRuinSet
    {
        public enum SpawnLocation
        {
            None,
            Zone,
            IntermediateArea,
            ZoneAndIntermediateArea,
            Bridge,
        }

        public enum RuinSetSize
        {
            Small,
            Medium,
            Large,
        }

        /// <summary>
        /// Each flag is a single bit (1, 2 and 4), so sectors can be combined, and bit n stands for
        /// sector n in the checks below.
        /// </summary>
        [Flags]
        public enum AllowedSector
        {
            Sector0 = 1 << 0,
            Sector1 = 1 << 1,
            Sector2 = 1 << 2,
        }

        [Serializable]
        public struct RoadAnchor
        {
            public Vector2 position;
            public float yRotation;

            /// <summary>
            /// Turns yRotation plus angleOffset, in degrees, into a unit direction on the XZ plane:
            /// yRotation 90 with no offset rotates forward (0,0,1) to (1,0,0), giving (1,0).
            /// </summary>
            public Vector2 GetDirection(float angleOffset = 0)
            {
                var vec3 = Quaternion.Euler(0, yRotation + angleOffset, 0) * Vector3.forward;
                return new Vector2(vec3.x, vec3.z);
            }
        }

        [Serializable]
        public struct DemolitionGroup
        {
            public List<int> visualIndices;
            public object[] components;

            public DemolitionGroup(List<int> visualIndices, object[] components)
            {
                this.visualIndices = visualIndices;
                this.components = components;
            }
        }

        [HideInInspector] public int id;

        public float radius;

        [Tooltip("The area where this ruin set is allowed to spawn.")]
        public SpawnLocation spawnLocation;

        [Tooltip("The sectors where this ruin set is allowed to spawn.")]
        public AllowedSector allowedSector;

        [HideInInspector] public List<POIs.IngamePOISet> poiSets;

        [HideInInspector] public List<RuinVisual> ruinSetVisuals;

        public RuinSetSize size;

        public RoadAnchor[] roadAnchors;

        [Tooltip("Optional terrain stamp to use for this ruin set")]
        [StringID(StringIDAttribute.StringIDType.Stamp, true)]
        public int stampID;

        [Tooltip("number of iterations of scrap this whole ruinset will contain. this will be distributed across " +
                 "all entities/RuinVisuals this ruin will spawn. " +
                 "if this value is smaller than the number of entities/RuinVisuals, it will be increased so that " +
                 "every entity will get at least one iteration. " +
                 "if <= 0 the value will be calculated automatically depending on the objects's bounding boxes.")]
        public int totalScrapIterations;
        
        [Tooltip("The ambient sound of this RuinSet")]
        [StringID(StringIDAttribute.StringIDType.SFX, true)]
        public int ambientSound;

        [HideInInspector] public object[] components;
        [HideInInspector] public List<LootPoint> lootPoints;

        [HideInInspector] public List<DemolitionGroup> demolitionGroups;

        /// <summary>
        /// False for a null list as well as an empty one.
        /// </summary>
        public bool HasPOIs => poiSets is {Count: > 0};

        public bool CanSpawnOnZone =>
            spawnLocation is SpawnLocation.Zone or SpawnLocation.ZoneAndIntermediateArea;

        public bool CanSpawnInIntermediateArea =>
            spawnLocation is SpawnLocation.IntermediateArea or SpawnLocation.ZoneAndIntermediateArea;

        public bool IsBridge => spawnLocation is SpawnLocation.Bridge;

        /// <summary>
        /// Sector n maps to bit 1 &lt;&lt; n, so sector 2 tests 4, which is Sector2; an empty mask
        /// allows no sector.
        /// </summary>
        public bool IsAllowedInSector(int sectorId)
        {
            if (allowedSector == 0)
                return false;
            return (allowedSector & (AllowedSector) (1 << sectorId)) != 0;
        }

        /// <summary>
        /// With exactly one allowed sector, a bridge needs just one of its ends in it; with two or
        /// more, both ends must be allowed. Example: with only Sector1 set, a bridge from 0 to 1
        /// gives true; with Sector0 and Sector1 set, a bridge from 1 to 2 gives false, because
        /// sector 2 is not allowed.
        /// </summary>
        public bool IsBridgeAllowedInSectors(int sectorA, int sectorB)
        {
            if (allowedSector == 0)
                return false;

            var countAllowedSectors = 0;
            // Counts set bits across all 32 bits of the int, so bits beyond the three named
            // sectors count too.
            for (int i = 0; i < 32; ++i)
            {
                if ((allowedSector & (AllowedSector) (1 << i)) != 0)
                    ++countAllowedSectors;
            }

            return countAllowedSectors == 1
                ? (allowedSector & (AllowedSector) (1 << sectorA)) != 0 ||
                  (allowedSector & (AllowedSector) (1 << sectorB)) != 0
                : (allowedSector & (AllowedSector) (1 << sectorA)) != 0 &&
                  (allowedSector & (AllowedSector) (1 << sectorB)) != 0;
        }

        /// <summary>
        /// Returns the first entry that passes an is T check, so an entry of a derived type also
        /// matches and array order decides which one wins; components must be non-null, because its
        /// Length is read.
        /// </summary>
        public bool GetComponent<T>(out T component)
        {
            for (int i = 0, count = components.Length; i < count; ++i)
            {
                if (components[i] is T cast)
                {
                    component = cast;
                    return true;
                }
            }

            component = default;
            return false;
        }
    }

    public struct RuinVisual
    {
        /// <summary>
        /// Coordinates are stored as bytes, so each axis ranges from 0 to 255.
        /// </summary>
        public struct Vector2Byte
        {
            public byte x;
            public byte y;

            public Vector2Byte(byte x, byte y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [Serializable]
        public struct ScrapData
        {
            public int scrapIterations;
        }

        public int visual;
        public Vector3 visualPosition;
        public Quaternion rotation;
        public float scale;

        public string interactionId;

        public bool hidden;

        public bool noHighlighting;

        public List<Vector3> interactionOffsets;

        /// <summary>
        /// All Vertices of the outline polygon
        /// </summary>
        public Vector2[] outlineVertices;

        /// <summary>
        /// Array of all scrapmap texels that belong to this outline polygon.
        /// </summary>
        public Vector2Byte[] texelsInOutline;

        [HideInInspector] public ScrapData scrapData;

        /// <summary>
        /// interactionOffsets is copied into a new list, which throws on null; the two arrays are
        /// kept by reference.
        /// </summary>
        public RuinVisual(int visual, Vector3 visualPosition, Quaternion rotation, float scale, string interactionId,
            bool hidden, bool noHighlighting, List<Vector3> interactionOffsets, Vector2[] outlineVertices,
            Vector2Byte[] texelsInOutline, ScrapData scrapData)
        {
            this.visual = visual;
            this.visualPosition = visualPosition;
            this.rotation = rotation;
            this.scale = scale;
            this.interactionId = interactionId;
            this.hidden = hidden;
            this.noHighlighting = noHighlighting;
            this.interactionOffsets = new List<Vector3>(interactionOffsets);
            this.outlineVertices = outlineVertices;
            this.texelsInOutline = texelsInOutline;
            this.scrapData = scrapData;
        }

        /// <summary>
        /// Only interactionOffsets gets a new list. outlineVertices and texelsInOutline stay shared
        /// with the source, so changing one of their elements shows in both visuals.
        /// </summary>
        public RuinVisual(RuinVisual ruinVisual)
        {
            visual = ruinVisual.visual;
            visualPosition = ruinVisual.visualPosition;
            rotation = ruinVisual.rotation;
            scale = ruinVisual.scale;
            interactionId = ruinVisual.interactionId;
            hidden = ruinVisual.hidden;
            noHighlighting = ruinVisual.noHighlighting;
            interactionOffsets = new List<Vector3>(ruinVisual.interactionOffsets);
            outlineVertices = ruinVisual.outlineVertices;
            texelsInOutline = ruinVisual.texelsInOutline;
            scrapData = ruinVisual.scrapData;
        }
    }
}
