/*
 * Describes meshes placed on the terrain, grouped by zone kind, together with event and expedition
 * settings, and merges an incoming set of each into the receiving one through ApplyFrom.
 * EnvFluff.ApplyFrom handles each of its two parts separately: the incoming overwrite flags decide
 * whether that part is taken wholesale or appended. SmallDetail flattens its three groups into one
 * list in a fixed order. MeshIDToGroundType indexes ground types by position in that list, so the
 * order inside every AllMeshes getter is part of the data layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Modsettings
{
    [System.Serializable]
    public class EnvFluff
    {
        /// <summary>
        /// One mesh entry: its mesh ID, the ground type used by gameplay checks, and the terrain
        /// texture splatted beneath it. meshType is hidden from the inspector, so it stays at its
        /// default, Opaque, unless code or serialized data sets it.
        /// </summary>
        [System.Serializable]
        public class EnvFluffMesh
        {
            [StringIDAttribute(StringIDAttribute.StringIDType.Mesh)]
            public int meshID;
            [HideInInspector]
            public MeshType meshType;
            [Tooltip("The groundtype of the mesh. Used to check various gameplay things (like placing fishing hut at lake)")]
            public Data.GroundType groundType;
            [StringIDAttribute(StringIDAttribute.StringIDType.TerrainTexture), Tooltip("The texture that will be splatted below the mesh (NOTE: Only terrain textures are supported at the moment)")]
            public int terrainTextureID;

            public enum MeshType
            {
                Opaque,
                Vegetation
            }
        }

        [Serializable]
        public class SmallDetail
        {
            [Serializable]
            public class Zone
            {
                /// <summary>
                /// Builds a new list on every read, so adding to the result leaves the zone
                /// unchanged. The order lake, mountain, …, ruin decides where each mesh lands in
                /// SmallDetail.AllMeshes, and so in MeshIDToGroundType.
                /// </summary>
                public List<EnvFluffMesh> AllMeshes
                {
                    get
                    {
                        List<EnvFluffMesh> result = new List<EnvFluffMesh>();
                        result.AddRange(this.lake);
                        result.AddRange(this.mountain);
                        result.AddRange(this.plateau);
                        result.AddRange(this.intermediateToPlateau);
                        result.AddRange(this.forest);
                        result.AddRange(this.scrapArea);
                        result.AddRange(this.streets);
                        result.AddRange(this.settlementBuilding);
                        result.AddRange(this.swamp);
                        result.AddRange(this.fertileGround);
                        result.AddRange(this.contaminatedGround);
                        result.AddRange(this.ruin);
                        return result;
                    }
                }

                /// <summary>
                /// Concatenates each category of other onto the matching one here and keeps
                /// duplicates, so appending the same zone twice lists its meshes twice. The
                /// EnvFluffMesh objects are shared between both zones, not copied. other must be
                /// non-null.
                /// </summary>
                public void Append(Zone other)
                {
                    lake.AddRange(other.lake);
                    mountain.AddRange(other.mountain);
                    plateau.AddRange(other.plateau);
                    intermediateToPlateau.AddRange(other.intermediateToPlateau);
                    forest.AddRange(other.forest);
                    scrapArea.AddRange(other.scrapArea);
                    streets.AddRange(other.streets);
                    settlementBuilding.AddRange(other.settlementBuilding);
                    swamp.AddRange(other.swamp);
                    fertileGround.AddRange(other.fertileGround);
                    contaminatedGround.AddRange(other.contaminatedGround);
                    ruin.AddRange(other.ruin);
                }

                public List<EnvFluffMesh> lake = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> mountain = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> plateau = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> intermediateToPlateau = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> forest = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> scrapArea = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> streets = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> settlementBuilding = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> swamp = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> fertileGround = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> contaminatedGround = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> ruin = new List<EnvFluffMesh>();
            }

            [Serializable]
            public class IntermediateArea
            {
                /// <summary>
                /// These meshes follow all Zone meshes in SmallDetail.AllMeshes, so reordering them
                /// shifts every later index.
                /// </summary>
                public List<EnvFluffMesh> AllMeshes
                {
                    get
                    {
                        List<EnvFluffMesh> result = new List<EnvFluffMesh>();
                        result.AddRange(this.intermediateArea);
                        result.AddRange(this.mountain);
                        result.AddRange(this.plateau);
                        result.AddRange(this.lake);
                        result.AddRange(this.river);
                        result.AddRange(this.roads);
                        result.AddRange(this.ruin);
                        return result;
                    }
                }

                /// <summary>
                /// Same per-category concatenation as Zone.Append, keeping duplicates.
                /// </summary>
                public void Append(IntermediateArea other)
                {
                    intermediateArea.AddRange(other.intermediateArea);
                    mountain.AddRange(other.mountain);
                    plateau.AddRange(other.plateau);
                    lake.AddRange(other.lake);
                    river.AddRange(other.river);
                    roads.AddRange(other.roads);
                    ruin.AddRange(other.ruin);
                }

                public List<EnvFluffMesh> intermediateArea = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> mountain = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> plateau = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> lake = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> river = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> roads = new List<EnvFluffMesh>();
                public List<EnvFluffMesh> ruin = new List<EnvFluffMesh>();
            }

            [Serializable]
            public class Crops
            {
                public List<EnvFluffMesh> AllMeshes
                {
                    get
                    {
                        List<EnvFluffMesh> result = new List<EnvFluffMesh>();
                        result.AddRange(this.crop);
                        return result;
                    }
                }

                public void Append(Crops other)
                {
                    crop.AddRange(other.crop);
                }

                public List<EnvFluffMesh> crop = new List<EnvFluffMesh>();
            }

            /// <summary>
            /// Zone meshes come first, then intermediate-area meshes, then crops. Example: 3 zone
            /// meshes and 2 intermediate meshes put the first crop at index 5.
            /// </summary>
            public List<EnvFluffMesh> AllMeshes
            {
                get
                {
                    List<EnvFluffMesh> result = new List<EnvFluffMesh>();
                    result.AddRange(this.zone.AllMeshes);
                    result.AddRange(this.intermediateArea.AllMeshes);
                    result.AddRange(this.crops.AllMeshes);
                    return result;
                }
            }

            /// <summary>
            /// Delegates to the three groups, so other and each of its groups must be non-null.
            /// </summary>
            public void Append(SmallDetail other)
            {
                zone.Append(other.zone);
                intermediateArea.Append(other.intermediateArea);
                crops.Append(other.crops);
            }

            /// <summary>
            /// Index i is the position of a mesh in AllMeshes, not its meshID value. Example: two
            /// zone.lake meshes and one zone.mountain mesh give entries 0 and 1 the lake ground
            /// types and entry 2 the mountain one. The list and array are rebuilt on every read.
            /// </summary>
            public Data.GroundType[] MeshIDToGroundType
            {
                get
                {
                    List<EnvFluffMesh> allMeshes = this.AllMeshes;
                    Data.GroundType[] mapping = new Data.GroundType[allMeshes.Count];

                    for (int i = 0; i < allMeshes.Count; i++)
                    {
                        mapping[i] = allMeshes[i].groundType;
                    }

                    return mapping;
                }
            }

            public Zone zone = new Zone();
            public IntermediateArea intermediateArea = new IntermediateArea();
            public Crops crops = new Crops();
        }

        /// <summary>
        /// Tree mesh IDs. Unlike SmallDetail, merging here skips IDs already present.
        /// </summary>
        [Serializable]
        public class IntermediateArea
        {
            /// <summary>
            /// A null other or a null list is ignored. Each incoming ID is added only if missing,
            /// so existing order is kept and new IDs follow in other's order. Example: trees [4, 7]
            /// with other [7, 9, 9] becomes [4, 7, 9].
            /// </summary>
            public void Append(IntermediateArea other)
            {
                if (other != null && other.trees != null)
                {
                    for (int i = 0; i < other.trees.Count; ++i)
                    {
                        if (!trees.Contains(other.trees[i]))
                        {
                            trees.Add(other.trees[i]);
                        }
                    }
                }
            }

            [StringIDAttribute(StringIDAttribute.StringIDType.Mesh)]
            public List<int> trees = new List<int>();
        }

        /// <summary>
        /// Only other's flags are read. On overwrite, the field takes other's reference, so both
        /// settings then share one instance and later appends through either change both. other
        /// must be non-null.
        /// </summary>
        public void ApplyFrom(EnvFluff other)
        {
            if (other.overwriteEnvFluff)
            {
                smallDetail = other.smallDetail;
            }
            else
            {
                smallDetail.Append(other.smallDetail);
            }

            if (other.overwriteIntermediateAreaFluff)
            {
                intermediateArea = other.intermediateArea;
            }
            else
            {
                intermediateArea.Append(other.intermediateArea);
            }
        }

        public bool overwriteEnvFluff = false;
        public bool overwriteIntermediateAreaFluff = false;

        public SmallDetail smallDetail = new SmallDetail();
        public IntermediateArea intermediateArea = new IntermediateArea();
    }

    [System.Serializable]
    public class EventContainerSettings
    {
        /// <summary>
        /// A null other changes nothing. Otherwise the list reference is taken, so both settings
        /// share one list, and a null list in other becomes null here.
        /// </summary>
        public void ApplyFrom(EventContainerSettings other)
        {
            if (other == null)
            {
                return;
            }
            sessionStartEvents = other.sessionStartEvents;
        }

        [Tooltip("List of all events triggered on session start"), StringIDAttribute(StringIDAttribute.StringIDType.Event)]
        public List<int> sessionStartEvents;
    }

    [System.Serializable]
    public class ExpeditionSettings
    {
        [System.Serializable]
        public struct ExpeditionProgressThreshold
        {
            [Tooltip("How many techPoints are rewarded when the player reached this threshold")]
            public int techPoints;
            [Tooltip("What percentage of the expedition must be completed to receive this threshold"), Range(0.0f, 1.0f)]
            public float threshold;
        }

        /// <summary>
        /// A null other changes nothing. Thresholds are copied into a new list, and because
        /// ExpeditionProgressThreshold is a struct the entries are independent.
        /// other.unlockThresholds must be non-null, since the List constructor throws on null.
        /// </summary>
        public void ApplyFrom(ExpeditionSettings other)
        {
            if (other == null)
            {
                return;
            }
            autoSolveResourcePercentage = other.autoSolveResourcePercentage;
            autoSolveTechPointPercentage = other.autoSolveTechPointPercentage;
            unlockThresholds = new List<ExpeditionProgressThreshold>(other.unlockThresholds);
        }

        /// <summary>
        /// Serialized data stored under the name autoSolveLootPercentage still loads into this
        /// field.
        /// </summary>
        [FormerlySerializedAs("autoSolveLootPercentage")]
        [Tooltip("What percentage of the resources you get when you use auto solve for an expedition"), Range(0.0f, 1.0f)]
        public float autoSolveResourcePercentage;
        [Tooltip("What percentage of the techPoints you get when you use auto solve for an expedition"), Range(0.0f, 1.0f)]
        public float autoSolveTechPointPercentage;
        [Tooltip("What percentage of the expedition must be completed to receive rewards")]
        public List<ExpeditionProgressThreshold> unlockThresholds;
    }
}
