/*
 * Stores a mesh as raw per-vertex arrays grouped by material kind (opaque, cutout, decal,
 * vegetation opaque, vegetation leaves), each kind an array indexed by LOD, plus optional packed
 * bone animation samples, and converts that data for rendering. FromUnity or the full constructor
 * fills meshData, and ToGPUCompressed and ToUnity then read it without changing it. Both
 * converters are capped by GetMaxLodCount, so only LOD 0 of each kind is processed.
 * ToGPUCompressed packs normals, tangents, UVs, texture IDs and colors into uint arrays and merges
 * LOD 0 bounds, while ToUnity writes interleaved Unity Mesh vertex buffers whose byte layout must
 * match the Vertex* structs and their VertexAttributeDescriptor arrays field for field. ToBytes,
 * FromBytes and FromStream round-trip the asset through OdinSerializer's binary format, and
 * Dispose drops the meshData references.
 */
using OdinSerializer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Unity.Collections;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Rendering;

namespace Assets
{
public class MeshAsset : Asset
{
    //The max number of lods each mesh in the project can have
    private const int MAX_LODS_PER_MESH = 1;

    /// <summary>
    /// MeshDataBlob is a struct held in a field, so writes such as meshData.opaque = x change this
    /// asset in place; copying meshData into a local and editing that copy would leave the asset
    /// unchanged.
    /// </summary>
    public MeshDataBlob meshData;

    #region ASSET TOOL SPECIFIC CODE
    /// <summary>
    /// Per-vertex data is kept as parallel arrays: position[j], normal[j], tangent[j] and
    /// boneIDs[j] all describe vertex j, and indices hold vertex numbers. The converters loop j
    /// over position.Length and read normal[j] and, except for ToUnity's decal path, tangent[j], so
    /// those arrays must be at least as long as position. The sign of tangent.w selects the
    /// bitangent bit in ToGPUCompressed and is copied as SNorm16 in ToUnity.
    /// </summary>
    public class RawMeshDataBase
    {
        public int[] indices; // triangles
        public Vector3[] position; // vertices
        public Bounds bounds;
        public Vector3[] normal;
        public Vector4[] tangent;
        /// <summary>
        /// ToGPUCompressed copies this reference into the opaque, cutout and decal results only
        /// when the blob's animationData is also non-null. ToUnity exposes it per LOD whenever LOD
        /// 0 of that kind has it.
        /// </summary>
        [Tooltip("Vertex -> BoneID. Can be null if the mesh has no bones")]
        public byte[] boneIDs;

        public RawMeshDataBase()
        {
        }

        /// <summary>
        /// Stores the given arrays by reference; none are copied or checked for matching lengths.
        /// </summary>
        public RawMeshDataBase(int[] _indices, Vector3[] _position, Bounds _bounds, Vector3[] _normal, Vector4[] _tangent, byte[] _boneIDs)
        {
            this.indices = _indices;
            this.position = _position;
            this.bounds = _bounds;
            this.normal = _normal;
            this.tangent = _tangent;
            this.boneIDs = _boneIDs;
        }
    }

    /// <summary>
    /// Adds per-vertex uv, textureID and linear color to the base arrays. Both converters pass
    /// color through LinearColorToSRGB. ToGPUCompressed then clamps textureID to 0..2047, while
    /// ToUnity casts it to ushort, so IDs from 2048 to 65535 survive only on the Unity path.
    /// </summary>
    [Serializable]
    public class RawMeshDataOpaque : RawMeshDataBase
    {
        public Vector2[] uv;
        public float[] ao;
        public int[] textureID;
        public Color32[] color;

        public RawMeshDataOpaque()
        {
        }

        public RawMeshDataOpaque(int[] _indices, Vector3[] _position, Bounds _bounds, Vector3[] _normal, Vector4[] _tangent, byte[] _boneIDs, Vector2[] _uv, float[] _ao, int[] _textureID, Color32[] _color)
            : base(_indices, _position, _bounds, _normal, _tangent, _boneIDs)
        {
            this.uv = _uv;
            this.ao = _ao;
            this.textureID = _textureID;
            this.color = _color;
        }
    }

    /// <summary>
    /// Extends the opaque data with a second UV set and texture ID per vertex for the alpha lookup.
    /// ToGPUCompressed clamps alphaTextureID to 0..255 and packs alphaUV as two halves in one uint.
    /// ToUnity stores alphaTextureID as a ushort in TexCoord1.y and alphaUV in TexCoord2.
    /// </summary>
    [Serializable]
    public class RawMeshDataCutout : RawMeshDataOpaque
    {
        public Vector2[] alphaUV;
        public int[] alphaTextureID;

        public RawMeshDataCutout()
        {
        }

        public RawMeshDataCutout(int[] _indices, Vector3[] _position, Bounds _bounds, Vector3[] _normal, Vector4[] _tangent, byte[] _boneIDs, Vector2[] _uv, float[] _ao, int[] _textureID, Color32[] _color, Vector2[] _alphaUV, int[] _alphaTextureID)
            : base(_indices, _position, _bounds, _normal, _tangent, _boneIDs, _uv, _ao, _textureID, _color)
        {
            this.alphaUV = _alphaUV;
            this.alphaTextureID = _alphaTextureID;
        }
    }

    /// <summary>
    /// Derives from the base rather than the opaque data, so decal vertices carry no color. uv and
    /// textureID give the main lookup and alphaUV and alphaTextureID a second one. Both converters
    /// read flags[j] for every vertex j, so flags must be as long as position.
    /// </summary>
    [Serializable]
    public class RawMeshDataDecal : RawMeshDataBase
    {
        public Vector2[] uv;
        public int[] textureID;
        public Vector2[] alphaUV;
        public int[] alphaTextureID;

        [Tooltip("bit 0: use albedo\r\nbit 1: add normal")]
        public byte[] flags;

        public RawMeshDataDecal()
        {
        }

        public RawMeshDataDecal(int[] _indices, Vector3[] _position, Bounds _bounds, Vector3[] _normal, Vector4[] _tangent, byte[] _boneIDs, Vector2[] _uv, int[] _textureID, Vector2[] _alphaUV, int[] _alphaTextureID, byte[] _flags)
            : base(_indices, _position, _bounds, _normal, _tangent, _boneIDs)
        {
            this.uv = _uv;
            this.textureID = _textureID;
            this.alphaUV = _alphaUV;
            this.alphaTextureID = _alphaTextureID;
            this.flags = _flags;
        }
    }

    /// <summary>
    /// Adds no fields; it gives the two vegetation kinds a common base type.
    /// </summary>
    [Serializable]
    public class RawMeshDataVegetationBase : RawMeshDataBase
    {
        public RawMeshDataVegetationBase()
        {
        }

        public RawMeshDataVegetationBase(int[] _indices, Vector3[] _position, Bounds _bounds, Vector3[] _normal, Vector4[] _tangent, byte[] _boneIDs)
            : base(_indices, _position, _bounds, _normal, _tangent, _boneIDs)
        {
        }
    }

    /// <summary>
    /// Vegetation leaves carry uv, linear color and a texture ID per vertex, and the constructor's
    /// _textureIDs argument fills textureID. The GPU path posterizes color as it does for the
    /// opaque kind, and ToUnity emits the same 44-byte vertex as opaque through
    /// VertexDataVegetationLeaves.
    /// </summary>
    [Serializable]
    public class RawMeshDataVegetationLeaves : RawMeshDataVegetationBase
    {
        public Vector2[] uv;
        public Color32[] color;
        public int[] textureID;

        public RawMeshDataVegetationLeaves()
        {
        }

        public RawMeshDataVegetationLeaves(int[] _indices, Vector3[] _position, Bounds _bounds, Vector3[] _normal, Vector4[] _tangent, byte[] _boneIDs, Vector2[] _uv, Color32[] _color, int[] _textureIDs)
            : base(_indices, _position, _bounds, _normal, _tangent, _boneIDs)
        {
            this.uv = _uv;
            this.color = _color;
            this.textureID = _textureIDs;
        }
    }

    /// <summary>
    /// Vegetation opaque vertices carry uv and textureID but no color; ToGPUCompressed stores only
    /// the texture ID in misc for them.
    /// </summary>
    public class RawMeshDataVegetationOpaque : RawMeshDataVegetationBase
    {
        public Vector2[] uv;
        public int[] textureID;

        public RawMeshDataVegetationOpaque()
        {
        }

        public RawMeshDataVegetationOpaque(int[] _indices, Vector3[] _position, Bounds _bounds, Vector3[] _normal, Vector4[] _tangent, byte[] _boneIDs, Vector2[] _uv, int[] _textureIDs)
            : base(_indices, _position, _bounds, _normal, _tangent, _boneIDs)
        {
            this.uv = _uv;
            this.textureID = _textureIDs;
        }
    }

    /// <summary>
    /// Holds one array per material kind, in which element i is LOD i of that kind. A null or empty
    /// array makes GetMaxLodCount return 0, so the converters skip that kind. animationData is a
    /// class instance, and both converters hand the same object to their results.
    /// </summary>
    [Serializable]
    public struct MeshDataBlob
    {
        public RawMeshDataOpaque[] opaque;
        public RawMeshDataCutout[] cutout;
        public RawMeshDataDecal[] decal;
        public RawMeshDataVegetationOpaque[] vegetationOpaque;
        public RawMeshDataVegetationLeaves[] vegetationLeaves;

        [Tooltip("Compressed animation data. Can be null if the mesh has no animation")]
        public CompressedAnimationData animationData;

        [Serializable]
        public class CompressedAnimationData
        {
            [Tooltip("All compressed bone matrices for all animations of a mesh.")]
            public CompressedGPUMatrix[] matrices;
            [Tooltip("Matrices/Bones per samples. Use to iterate over matrices. i.e. 'matricesPerSample = 5' means that there are 5 matrices per animation sample. If there are 3 animation samples, this results in 3*5 matrices for the animation")]
            public int matricesPerSample;
            [Tooltip("Total sample count (NOT matrix/boneData count!) of all animations")]
            public int totalSampleCount;
            [Tooltip("The bone id to use for attachments.")]
            public byte attachmentBoneID;
            [Tooltip("All animations for the mesh")]
            public AnimationMeta[] animations;

            /// <summary>
            /// Map from AnimationMeta.uid to that animation's position in animations, built once on
            /// the first lookup. Animations replaced or edited afterwards are not reflected in it.
            /// </summary>
            Dictionary<int, int> animationUIDtoIndex;

            /// <summary>
            /// Builds the uid-to-index map on first use, then answers from it. If two animations
            /// share a uid, the later one wins, because the loop overwrites the entry. An unknown
            /// uid throws KeyNotFoundException from the dictionary indexer, and a null animations
            /// array throws on the first call.
            /// </summary>
            public int GetAnimationIndexForUID(int uid)
            {
                if (animationUIDtoIndex == null)
                {
                    animationUIDtoIndex = new Dictionary<int, int>();
                    for(int a = 0; a < animations.Length; ++a)
                    {
                        animationUIDtoIndex[animations[a].uid] = a;
                    }
                }
                return animationUIDtoIndex[uid];
            }

            /// <summary>
            /// Returns a copy of the stored value, since AnimationMeta is a struct; changes to the
            /// returned value do not reach animations.
            /// </summary>
            public AnimationMeta GetAnimationMetaByIndex(int animationIndex)
            {
                return animations[animationIndex];
            }

            /// <summary>
            /// Resolves the uid through the cached map and returns a copy of that animation's
            /// metadata; it throws in the same cases as GetAnimationIndexForUID.
            /// </summary>
            public AnimationMeta GetAnimationMetaByUID(int uid)
            {
                return animations[GetAnimationIndexForUID(uid)];
            }

            /// <summary>
            /// Stores one bone pose in 12 bytes. In each of the three uints, bits 0-15 hold a
            /// quantized position component and bits 16-30 hold quaternion x, y or z. Bit 31 of x
            /// and of y together record which quaternion component was dropped, and bit 31 of z
            /// stays 0. Set and Get must agree on this layout exactly.
            /// </summary>
            [Serializable]
            public struct CompressedGPUMatrix
            {
                [Tooltip("Position: Lower 16 bits. Quaternion (xyz): Higher 16 bits (quaternion W needs to be reconstructed via sqrt(1.0f - dot(qatXYZ, qatXYZ))")]
                public uint3 compressed;

                /// <summary>
                /// Quantizes position and rotation into compressed and overwrites any previous
                /// value. The rotation is stored as three components: the one with the largest
                /// magnitude is dropped and rebuilt on decode.
                /// </summary>
                public void Set(Vector3 position, Quaternion rotation)
                {
                    // Each position axis is clamped to [-50, 50] and mapped to 0..65535. Example:
                    // x = 10 gives 10/50 = 0.2, then 0.2*0.5+0.5 = 0.6, then 0.6*65535 = 39321. x
                    // = -70 clamps to -1 and stores 0. One step is 100/65535, about 0.0015 units.
                    float3 myposition = new float3(position.x, position.y, position.z);

                    // Normalizing first makes the four components a unit vector, which the w =
                    // sqrt(1 - dot(xyz, xyz)) rebuild in Get relies on.
                    float4 quaternion = math.normalize(new float4(
                        rotation.x, rotation.y, rotation.z, rotation.w
                        ));

                    // Finds the component with the largest magnitude and swaps it into w, so w
                    // always holds the dropped one; for a unit quaternion it is at least 0.5 in
                    // magnitude. Ties resolve in the order y, z, w, then x. For (0.5, 0.5, 0.5,
                    // 0.5), y wins and largest_index is 1. For identity (0, 0, 0, 1), only w
                    // passes, so largest_index is 3 and nothing is swapped.
                    uint largest_index = 0;
                    float4 abs = math.abs(quaternion);
                    if (abs.y >= abs.x && abs.y >= abs.z && abs.y >= abs.w)
                    {
                        largest_index = 1;
                        float tmp = quaternion.y;
                        quaternion.y = quaternion.w;
                        quaternion.w = tmp;
                    }
                    else if (abs.z >= abs.x && abs.z >= abs.y && abs.z >= abs.w)
                    {
                        largest_index = 2;
                        float tmp = quaternion.z;
                        quaternion.z = quaternion.w;
                        quaternion.w = tmp;
                    }
                    else if (abs.w >= abs.x && abs.w >= abs.y && abs.w >= abs.z)
                    {
                        largest_index = 3;
                    }
                    else
                    {
                        float tmp = quaternion.x;
                        quaternion.x = quaternion.w;
                        quaternion.w = tmp;
                    }
                    // q and -q describe the same rotation, so xyz is negated whenever w is not
                    // positive. Get can then assume w >= 0 and rebuild it with a positive sqrt.
                    // Because the test is w > 0, a w of exactly 0 also flips xyz.
                    quaternion.xyz = quaternion.xyz * (quaternion.w > 0 ? 1 : -1);

                    //Position: Lower 16bit
                    compressed = (uint3)((math.clamp(myposition / 50.0f, -1.0f, 1.0f) * 0.5f + 0.5f) * ushort.MaxValue);

                    //Quaternion: upper 16bit
                    compressed |= (uint3)((quaternion.xyz * 0.5f + 0.5f) * 32767.0f) << 16;

                    //quaternion W can be reconstructed via sqrt(1.0f - dot(qatXYZ, qatXYZ)), but we need to know the sign and the largest index between X/Y/Z. 
                    //=> Store largest index, postive1 or negative2(Quaternions "flipped" if Qw >= 0, store encoded index at highest bits for x & y positions (31 & 32))
                    compressed.x |= (largest_index & 0x1u) << 31;
                    // The quaternion components use the scale 32767, 15 bits in bits 16-30, which
                    // leaves bit 31 free. The line above puts bit 0 of largest_index into x's bit
                    // 31, and this line puts bit 1 into y's. Example: largest_index 2 (binary 10)
                    // leaves x's bit 31 clear and sets y's, and a quaternion component of 0 stores
                    // (0*0.5+0.5)*32767 = 16383.
                    compressed.y |= ((largest_index >> 1) & 0x1u) << 31;
                }

                /// <summary>
                /// Reverses Set. Example: a stored position field of 39321 gives 39321/65535 = 0.6,
                /// then (0.6-0.5)*2*50 = 10. Rotation x, y and z come back within one 15-bit step
                /// of the stored values, and w is rebuilt from them.
                /// </summary>
                public void Get(out Vector3 position, out Quaternion rotation)
                {
                    //Position
                    float3 pos = ((float3)(compressed & 0xFFFF) / ushort.MaxValue - 0.5f) * 2.0f * 50.0f;

                    //Quaternion XYZ
                    float4 quaternion = new float4(((float3)((compressed >> 16) & 0x7FFF) / 32767.0f - 0.5f) * 2.0f, 0.0f);
                    // Quantization can push dot(xyz, xyz) slightly above 1, and saturate caps it
                    // so sqrt never receives a negative value and returns NaN.
                    quaternion.w = math.sqrt(1.0f - math.saturate(math.dot(quaternion.xyz, quaternion.xyz)));

                    //Lookup table: 11 = 3, 10 = 2, 01 = 1, 00 = 0
                    uint largest_index = ((compressed.x >> 31) & 0x1u) | (((compressed.y >> 30) & 0x2u));
                    // (compressed.y >> 30) & 0x2 moves y's bit 31 into bit 1 of the index. The
                    // swizzles undo Set's swap: the slot that held the original w goes back to w,
                    // and the rebuilt value goes to the largest component's place. Example for
                    // largest_index 1: Set swapped y and w, so stored y is the original w and
                    // rebuilt w is the original y, and xwzy puts them back. Index 3 had no swap
                    // and needs no swizzle.
                    if (largest_index == 0)
                    {
                        quaternion = quaternion.wyzx;
                    }
                    if (largest_index == 1)
                    {
                        quaternion = quaternion.xwzy;
                    }
                    if (largest_index == 2)
                    {
                        quaternion = quaternion.xywz;
                    }

                    position.x = pos.x;
                    position.y = pos.y;
                    position.z = pos.z;
                    rotation.x = quaternion.x;
                    rotation.y = quaternion.y;
                    rotation.z = quaternion.z;
                    rotation.w = quaternion.w;
                }

                /// <summary>
                /// Byte size of one packed pose: three uints, 12 bytes, the size of one
                /// CompressedGPUMatrix element.
                /// </summary>
                public static int Size()
                {
                    return sizeof(uint) * 3;
                }
            }

            /// <summary>
            /// Locates one animation inside the shared matrices array. Per the tooltips, startIndex
            /// equals startIndexSample times matricesPerSample, so startIndexSample 6 with 5 bones
            /// per sample gives startIndex 30.
            /// </summary>
            [Serializable]
            public struct AnimationMeta
            {
                [Tooltip("Start index of the animation inside the 'matrices' array.")]
                public int startIndex;
                [Tooltip("Sample start index of the animation. Multiply by bone count, to get the start index inside the 'matrices' array")]
                public int startIndexSample;
                [Tooltip("Amount of samples for this animation. To get the first bone matrix of a sample, use 'matrices[startIndex + sampleID * matricesPerSample]' where 'sampleID' starts at 0 and must be < 'sampleCount'")]
                public int sampleCount;
                [Tooltip("Name of the animation. Extracted from Unity AnimationClip")]
                public string name;
                [Tooltip("UID of the animation. Created in the assetproject.")]
                public int uid;
                [Tooltip("The speed the pathfinder will adapt for this animation.")]
                public float pathfinderSpeed;
                [Tooltip("Animation length in seconds")]
                public float lengthInSeconds;

                /// <summary>
                /// The parameters put lengthInSeconds before pathfinderSpeed, the reverse of the
                /// field order, so positional callers must follow the parameter list, not the
                /// fields.
                /// </summary>
                public AnimationMeta(int startIndex, int startIndexSample, int sampleCount, string name, int uid, float lengthInSeconds, float pathfinderSpeed)
                {
                    this.startIndex = startIndex;
                    this.startIndexSample = startIndexSample;
                    this.sampleCount = sampleCount;
                    this.name = name;
                    this.uid = uid;
                    this.lengthInSeconds = lengthInSeconds;
                    this.pathfinderSpeed = pathfinderSpeed;
                }
            }
        }
    }

    #region CUSTOM GPU LAYOUTS
    //Client-side mesh buffer data format
    [StructLayout(LayoutKind.Sequential)]
    public struct VertexDataOpaque : IPositionAccessor
    {
        /// <summary>
        /// ToUnity writes these structs straight into the vertex buffer, so field order and sizes
        /// must match opaqueLayout exactly. Position floats take bytes 0-15, normal shorts 16-23,
        /// tangent shorts 24-31, color 32-35, uv0 36-39 and uv1 40-43, for a 44-byte stride. The
        /// _empty slots pad the four-component formats and are written as 0.
        /// </summary>
        public float posX;
        public float posY;
        public float posZ;
        public float posW_empty;

        public short normalX;
        public short normalY;
        public short normalZ;
        public short normalW_empty;

        public short tangentX;
        public short tangentY;
        public short tangentZ;
        public short tangentW;

        public Color32 color;

        /// <summary>
        /// uv0 holds two halves, so UVs keep about three significant digits. uv1X_textureID carries
        /// the texture ID as an integer through the UInt16 TexCoord1; ToUnity's ushort cast keeps
        /// only the low 16 bits of larger IDs.
        /// </summary>
        public half2 uv0;
        public ushort uv1X_textureID;
        public ushort uv1Y_empty;

        /// <summary>
        /// Implements IPositionAccessor, so code can read or move a vertex without knowing which
        /// vertex struct it holds; posW_empty is left untouched.
        /// </summary>
        public void SetPosition(float x, float y, float z)
        {
            posX = x;
            posY = y;
            posZ = z;
        }

        public void GetPosition(out float x, out float y, out float z)
        {
            x = posX;
            y = posY;
            z = posZ;
        }
    }

    //Client-side mesh buffer data format
    [StructLayout(LayoutKind.Sequential)]
    public struct VertexDataCutout : IPositionAccessor
    {
        /// <summary>
        /// Same as VertexDataOpaque up to uv1, with TexCoord1.y holding the alpha texture ID and
        /// uv2 holding the alpha UV as halves. The stride is 48 bytes and must match cutoutLayout.
        /// </summary>
        public float posX;
        public float posY;
        public float posZ;
        public float posW_empty;

        public short normalX;
        public short normalY;
        public short normalZ;
        public short normalW_empty;

        public short tangentX;
        public short tangentY;
        public short tangentZ;
        public short tangentW;

        public Color32 color;

        public half2 uv0;
        public ushort uv1X_textureID;
        public ushort uv1Y_AlphaTextureID;
        public half2 uv2;

        public void SetPosition(float x, float y, float z)
        {
            posX = x;
            posY = y;
            posZ = z;
        }

        public void GetPosition(out float x, out float y, out float z)
        {
            x = posX;
            y = posY;
            z = posZ;
        }
    }

    //Client-side mesh buffer data format
    [StructLayout(LayoutKind.Sequential)]
    public struct VertexDataDecal : IPositionAccessor
    {
        /// <summary>
        /// Has no tangent and no color, so the stride is 36 bytes: position 0-15, normal 16-23, uv0
        /// 24-27, uv1 28-31 and uv2 32-35, matching decalLayout. TexCoord1.y packs the alpha
        /// texture ID together with the decal flags.
        /// </summary>
        public float posX;
        public float posY;
        public float posZ;
        public float posW_empty;

        public short normalX;
        public short normalY;
        public short normalZ;
        public short normalW_empty;

        public half2 uv0;
        public ushort uv1X_textureID;
        [Tooltip("Lower 8 bits: alpha texture ID\r\n9th bit: use Albedo flag\r\n10th bit: add Normal flag")]
        public ushort uv1Y_alphaTextureIDandFlags;
        public half2 uv2;

        public void SetPosition(float x, float y, float z)
        {
            posX = x;
            posY = y;
            posZ = z;
        }

        public void GetPosition(out float x, out float y, out float z)
        {
            x = posX;
            y = posY;
            z = posZ;
        }
    }

    /// <summary>
    /// All attributes sit in stream 0, and the vertex buffer is interleaved in this attribute
    /// order, so the list must match VertexDataOpaque's field order and sizes. With SNorm16, the
    /// shorts written as value*32767 are read back as values in [-1, 1].
    /// </summary>
    public static VertexAttributeDescriptor[] opaqueLayout = new VertexAttributeDescriptor[]
    {
    new VertexAttributeDescriptor(VertexAttribute.Position, VertexAttributeFormat.Float32, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.Normal, VertexAttributeFormat.SNorm16, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.Tangent, VertexAttributeFormat.SNorm16, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.Color, VertexAttributeFormat.UNorm8, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.TexCoord0, VertexAttributeFormat.Float16, 2, 0),
    new VertexAttributeDescriptor(VertexAttribute.TexCoord1, VertexAttributeFormat.UInt16, 2, 0),
    };

    /// <summary>
    /// Same as opaqueLayout plus TexCoord2 as two halves, matching VertexDataCutout's 48 bytes.
    /// </summary>
    public static VertexAttributeDescriptor[] cutoutLayout = new VertexAttributeDescriptor[]
{
    new VertexAttributeDescriptor(VertexAttribute.Position, VertexAttributeFormat.Float32, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.Normal, VertexAttributeFormat.SNorm16, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.Tangent, VertexAttributeFormat.SNorm16, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.Color, VertexAttributeFormat.UNorm8, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.TexCoord0, VertexAttributeFormat.Float16, 2, 0),
    new VertexAttributeDescriptor(VertexAttribute.TexCoord1, VertexAttributeFormat.UInt16, 2, 0),
    new VertexAttributeDescriptor(VertexAttribute.TexCoord2, VertexAttributeFormat.Float16, 2, 0),
};

    /// <summary>
    /// Has no Tangent or Color entries, matching VertexDataDecal's 36-byte vertex.
    /// </summary>
    public static VertexAttributeDescriptor[] decalLayout = new VertexAttributeDescriptor[]
    {
    new VertexAttributeDescriptor(VertexAttribute.Position, VertexAttributeFormat.Float32, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.Normal, VertexAttributeFormat.SNorm16, 4, 0),
    new VertexAttributeDescriptor(VertexAttribute.TexCoord0, VertexAttributeFormat.Float16, 2, 0),
    new VertexAttributeDescriptor(VertexAttribute.TexCoord1, VertexAttributeFormat.UInt16, 2, 0),
    new VertexAttributeDescriptor(VertexAttribute.TexCoord2, VertexAttributeFormat.Float16, 2, 0),
    };

    /// <summary>
    /// Same 44-byte layout as VertexDataOpaque, used with vegetationLeavesLayout. C# structs
    /// default to sequential layout, so the field order here is the byte order.
    /// </summary>
    public struct VertexDataVegetationLeaves
    {
        public float posX;
        public float posY;
        public float posZ;
        public float posW_empty;

        public short normalX;
        public short normalY;
        public short normalZ;
        public short normalW_empty;

        public short tangentX;
        public short tangentY;
        public short tangentZ;
        public short tangentW;

        public Color32 color;

        public half2 uv0;
        public ushort uv1X_textureID;
        public ushort uv1Y_empty;
    }

    /// <summary>
    /// Must match VertexDataVegetationLeaves field for field; it is identical to opaqueLayout.
    /// </summary>
    public static VertexAttributeDescriptor[] vegetationLeavesLayout = new VertexAttributeDescriptor[]
    {
        new VertexAttributeDescriptor(VertexAttribute.Position, VertexAttributeFormat.Float32, 4, 0),
        new VertexAttributeDescriptor(VertexAttribute.Normal, VertexAttributeFormat.SNorm16, 4, 0),
        new VertexAttributeDescriptor(VertexAttribute.Tangent, VertexAttributeFormat.SNorm16, 4, 0),
        new VertexAttributeDescriptor(VertexAttribute.Color, VertexAttributeFormat.UNorm8, 4, 0),
        new VertexAttributeDescriptor(VertexAttribute.TexCoord0, VertexAttributeFormat.Float16, 2, 0),
        new VertexAttributeDescriptor(VertexAttribute.TexCoord1, VertexAttributeFormat.UInt16, 2, 0),
    };

    /// <summary>
    /// 40 bytes: the opaque vertex without the 4-byte color, so uv0 sits at 32-35 and uv1 at 36-39,
    /// matching vegetationOpaqueLayout.
    /// </summary>
    public struct VertexDataVegetationOpaque
    {
        public float posX;
        public float posY;
        public float posZ;
        public float posW_empty;

        public short normalX;
        public short normalY;
        public short normalZ;
        public short normalW_empty;

        public short tangentX;
        public short tangentY;
        public short tangentZ;
        public short tangentW;

        public half2 uv0;
        public ushort uv1X_textureID;
        public ushort uv1Y_empty;
    }

    /// <summary>
    /// Matches VertexDataVegetationOpaque; with no Color entry, TexCoord0 follows Tangent directly.
    /// </summary>
    public static VertexAttributeDescriptor[] vegetationOpaqueLayout = new VertexAttributeDescriptor[]
    {
        new VertexAttributeDescriptor(VertexAttribute.Position, VertexAttributeFormat.Float32, 4, 0),
        new VertexAttributeDescriptor(VertexAttribute.Normal, VertexAttributeFormat.SNorm16, 4, 0),
        new VertexAttributeDescriptor(VertexAttribute.Tangent, VertexAttributeFormat.SNorm16, 4, 0),
        new VertexAttributeDescriptor(VertexAttribute.TexCoord0, VertexAttributeFormat.Float16, 2, 0),
        new VertexAttributeDescriptor(VertexAttribute.TexCoord1, VertexAttributeFormat.UInt16, 2, 0),
    };
    #endregion

    #region UNITY ASSET TOOL CONVERSION

    /// <summary>
    /// Builds a GPUCompressedResult from LOD 0 of each material kind. A kind is converted only when
    /// its array is non-null and non-empty and LOD 0 has non-empty indices and positions; otherwise
    /// its result array stays null. Indices, positions and bone IDs are shared by reference, while
    /// normals, tangents, UVs, texture IDs and colors are packed into new uint arrays. The LOD 0
    /// bounds of each converted kind are merged into result.bounds.
    /// </summary>
    public GPUCompressedResult ToGPUCompressed()
    {
        // id and animationData are copied from the asset, so the result shares the same
        // CompressedAnimationData object. The per-kind arrays start null and are filled by the
        // blocks below.
        var result = new GPUCompressedResult
        {
            id = this.id,
            animationData = this.meshData.animationData,
            opaque = null,
            cutout = null,
            decal = null,
            vegetationOpaque = null,
            vegetationLeaves = null,
        };

        #region INTERNAL UTIL FUNCTIONS
        // min and max start as an inverted box so the first MinMaxBounds call replaces both
        // corners. If no kind is converted, they keep these start values when result.bounds is
        // built.
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);

        // Shared by the blocks below; each block overwrites it with GetMaxLodCount for its own
        // kind before reading it.
        int maxLodCount = 0;

        // Octahedral encoding rotated by 45 degrees that keeps only the sign of z. The normal is
        // first scaled so |x|+|y|+|z| = 1. Then encode.x = 0.5(x+y)+0.5 and encode.y =
        // 0.5(y-x)+0.5, both in [0, 1], and encode.z saturates to 1 for positive z and is 0
        // otherwise. Example: (1, 0, 0) gives (1, 0, 0), and (0, 0, 1) gives (0.5, 0.5, 1).
        float3 SignedOctEncode(float3 n)
        {
            // Project onto octahedron
            n /= (math.abs(n.x) + math.abs(n.y) + math.abs(n.z));
            float3 encode = new float3();
            encode.y = n.y * 0.5f + 0.5f;
            encode.x = n.x * 0.5f + encode.y;
            encode.y = n.x * -0.5f + encode.y;
            encode.z = math.saturate(n.z * float.MaxValue);
            return encode;
        }

        // Inverts SignedOctEncode. x = e.x - e.y and y = e.x + e.y - 1 recover the scaled x and y,
        // |z| is rebuilt as 1 - |x| - |y| with the stored sign, and the vector is renormalized.
        // Example: (0.5, 0.5, 1) gives x = 0, y = 0 and z = 1.
        float3 SignedOctDecode(float3 n)
        {
            float3 decode = new float3();
            decode.x = n.x - n.y;
            decode.y = n.x + n.y - 1.0f;
            decode.z = n.z * 2.0f - 1.0f;
            decode.z *= (1.0f - math.abs(decode.x) - math.abs(decode.y));
            decode = math.normalize(decode);
            return decode;
        }

        // Returns the signed angle in radians, within [-pi, pi], from a helper vector
        // perpendicular to the normal to the tangent, measured around the normal. Any part of the
        // tangent along the normal affects neither atan2 argument, because the helper is
        // perpendicular to the normal.
        float EncodeTangentToAngle(float3 normal, float3 tangent)
        {
            // Both candidates have zero dot product with the normal, for example (-ny, nx, 0)·n =
            // 0. The choice depends only on the normal, which is why the caller passes the
            // quantized-then-decoded normal. Example: normal (0, 0, 1) takes the second branch and
            // gives (0, -1, 0).
            float3 helper = normal.x > normal.z ? new float3(-normal.y, normal.x, 0.0f) : new float3(0.0f, -normal.z, normal.y);
            float dot = (helper.x * tangent.x + helper.y * tangent.y + helper.z * tangent.z);
            // The first atan2 argument expands helper·(tangent×normal), the sine part of the
            // signed angle, and dot is the cosine part; atan2 ignores the helper's length.
            // Example: normal (0, 0, 1), helper (0, -1, 0) and tangent (1, 0, 0) give a sine part
            // of 1 and a dot of 0, so the angle is pi/2.
            float angle = math.atan2(helper.x * tangent.y * normal.z + tangent.x * normal.y * helper.z + normal.x * helper.y * tangent.z
                - helper.z * tangent.y * normal.x - tangent.z * normal.y * helper.x - normal.z * helper.y * tangent.x, dot);
            return angle;
        }

        // Packs a unit normal and tangent into 32 bits: normal x and y as 10 bits each, the
        // tangent as a 10-bit angle around the normal, the sign of the normal's z, and a bitangent
        // bit from tangent.w. The callers pass both vectors normalized.
        uint EncodeNormalAndTangent(float3 normal, float3 tangent, bool negativeBitangent)
        {
            //Encode the normal
            var normalEncoded = SignedOctEncode(normal); // Get signed long lat
            // Casting to uint truncates each encoded value in [0, 1] to 0..1023, so 0.5 becomes
            // 511. normalXYZ.z ends up as 0 or 1023, but only normalEncoded.z feeds the packed z
            // bit.
            uint3 normalXYZ = (uint3)(normalEncoded * 1023.0f); //Decodable within a 10 bit uint
            // The tangent angle is measured against the normal as SignedOctDecode reads it back
            // after 10-bit quantization, not the exact normal, so the angle agrees with the stored
            // normal.
            var normalDecoded = SignedOctDecode((float3)normalXYZ / 1023.0f); //Decode normal to encode the tangent with regards to the normal

            //Encode the tangent (right handed by default)
            float angle = EncodeTangentToAngle(normalDecoded, tangent);
            // atan2 returns values in [-pi, pi]; adding 2pi moves negative ones into [0, 2pi) so
            // one unsigned range holds every angle. For example, -pi/2 becomes 3pi/2.
            if (angle < 0.0f)
            {
                angle += math.PI * 2.0f; //Make angle positive
            }
            // Example: pi/2 gives 0.25*1023 = 255.75, stored as 255, and 3pi/2 gives 767. The
            // clamp keeps a full 2pi at 1023 so the value never exceeds 10 bits.
            uint angleRot = (uint)(math.clamp(angle / (math.PI * 2.0f), 0.0f, 1.0f) * 1023.0f); //Place angle from (0-6.28 or 0-360) to (0-1023)

            //Flip normal.z to encode the sign (this is required because we use an octahedron in the negative quadrant)
            uint normalZDir = 0;
            // Bit 30 records whether the normal's z was positive, the only z information the
            // octahedral code keeps; a z of exactly 0 leaves the bit clear.
            if (normalEncoded.z > 0.0f) { normalZDir = (1u << 30); }

            //Should the bitangent be inverted?
            uint invertedBitangent = 1u << 31; //The bit thats set in the end when the bitangent is inverted
            // Bit 31 is set when tangent.w is zero or positive and cleared when it is negative.
            if (negativeBitangent) { invertedBitangent = 0; }

            //Normal.x & Normal.y(10 bit) + angle (10bit) + normal.z sign(1bit) + inverted bitangent (1)
            return (normalXYZ.x | normalXYZ.y << 10 | angleRot << 20 | normalZDir | invertedBitangent);
        }

        // Divides each 8-bit channel by 32, which posterizes it to 3 bits, and packs r, g, b and a
        // into bits 0-2, 3-5, 6-8 and 9-11; callers shift the result to bits 20-31 of misc.
        // Example: (255, 128, 0, 255) becomes 7, 4, 0 and 7, which pack to 7 + 32 + 0 + 3584 =
        // 3623.
        uint CompressColor(Color32 color)
        {
            //Compress Color32 to 3bit per channel
            uint compr = (uint)(color.r / 32u | (color.g / 32u) << 3 | (color.b / 32u) << 6 | (color.a / 32u) << 9);
            return compr;
        }

        // Grows min and max component by component to include bounds; Vector3 and float3 convert
        // implicitly for math.min and math.max.
        void MinMaxBounds(in Bounds bounds, ref Vector3 min, ref Vector3 max)
        {
            min = math.min(bounds.min, min);
            max = math.max(bounds.max, max);
        }
        #endregion


        //Opaque mesh
        {
            // Opaque block; the cutout, decal and vegetation blocks below repeat its structure
            // with their own fields.
            RawMeshDataOpaque[] meshBulkData = meshData.opaque;
            maxLodCount = GetMaxLodCount(meshBulkData);

            if(maxLodCount > 0)
            {
                // Only LOD 0 decides whether the kind is converted and adds bounds. A kind whose
                // LOD 0 lacks indices or positions stays null in the result, even if later LODs
                // hold data.
                if (meshData.opaque[0].indices != null && meshData.opaque[0].indices.Length > 0 && meshData.opaque[0].position != null && meshData.opaque[0].position.Length > 0)
                {
                    MinMaxBounds(meshData.opaque[0].bounds, ref min, ref max);

                    // Sized by maxLodCount. An entry stays null when that LOD has no positions or
                    // a null indices array, so readers must check each element.
                    result.opaque = new GPUCompressedResult.CompressedOpaque[maxLodCount];

                    for (int lod = 0; lod < maxLodCount; ++lod)
                    {
                        var meshBulk = meshData.opaque[lod];

                        // Each LOD needs positions and a non-null indices array; an empty indices
                        // array is accepted here, unlike in the LOD 0 check above.
                        if(meshBulk.position != null && meshBulk.position.Length > 0 && meshBulk.indices != null)
                        {
                            var compactedMesh = new GPUCompressedResult.CompressedOpaque();
                            result.opaque[lod] = compactedMesh;

                            // These are the raw arrays themselves, not copies, so later edits to
                            // the raw mesh show up in the result, and the other way round.
                            compactedMesh.indices = meshBulk.indices;
                            compactedMesh.position = meshBulk.position;

                            var _uv = meshBulk.uv;
                            var _normal = meshBulk.normal;
                            var _tangent = meshBulk.tangent;
                            var _color = meshBulk.color;
                            var _textureID = meshBulk.textureID;

                            //Compress vertex components
                            compactedMesh.misc = new uint[compactedMesh.position.Length];
                            // Each packed array gets one uint per vertex, indexed like position.
                            compactedMesh.normalAndTangent = new uint[compactedMesh.position.Length];
                            compactedMesh.uv = new uint[compactedMesh.position.Length];
                            for (int j = 0; j < compactedMesh.position.Length; ++j)
                            {
                                // Both vectors are renormalized so the octahedral and angle
                                // encodings get unit-length input; the tangent's w is passed
                                // separately as the bitangent sign.
                                float3 normalFloat3 = math.normalize((float3)_normal[j]);
                                float3 tangentFloat3 = math.normalize(new float3(_tangent[j].x, _tangent[j].y, _tangent[j].z));

                                //Transform normal and tangent to octahedral space
                                compactedMesh.normalAndTangent[j] = EncodeNormalAndTangent(normalFloat3, tangentFloat3, _tangent[j].w < 0.0f);
                                // f32tof16 returns a half's bits in the low 16 bits of a uint, so
                                // u goes to bits 0-15 and v to bits 16-31. Example: uv (0.5, 1.0)
                                // packs to 0x3800 | 0x3C00 << 16 = 0x3C003800.
                                compactedMesh.uv[j] = math.f32tof16(_uv[j].x) | (math.f32tof16(_uv[j].y) << 16);
                                // Colors go through LinearColorToSRGB before posterizing, the same
                                // transform ToUnity applies to its vertex colors.
                                var colorSRGB = LinearColorToSRGB(_color[j]);
                                uint posterColor = CompressColor(colorSRGB); //Poster vertex colors (3 bits per chanel) For per pixel lighting
                                // Texture IDs are clamped to 0..2047 and fill bits 0-10; a
                                // negative ID casts to a very large uint and so clamps to 2047.
                                // The posterized color fills bits 20-31, red lowest. Example: ID 5
                                // with color 3623 gives 5 | 3623 << 20.
                                compactedMesh.misc[j] = (math.clamp((uint)_textureID[j], 0, 2047u)) //0-11: Texture ID
                                    | (posterColor << 20); //21-32: VertexColor
                            }

                            //Copy bone IDs when they are available
                            if (meshData.animationData != null)
                            {
                                // Bone IDs are shared by reference, and only when the blob has
                                // animation data; otherwise boneIDs stays null even if the raw
                                // mesh has them.
                                if(meshBulk.boneIDs != null)
                                {
                                    compactedMesh.boneIDs = meshBulk.boneIDs;
                                }
                            }
                        }
                    }
                }
            }
        }

        //Cutout mesh
        {
            // Same steps as the opaque block, plus alphaUV packed as halves and the alpha texture
            // ID in misc.
            RawMeshDataCutout[] meshBulkData = meshData.cutout;
            maxLodCount = GetMaxLodCount(meshBulkData);

            if (maxLodCount > 0)
            {
                if (meshData.cutout[0].indices != null && meshData.cutout[0].indices.Length > 0 && meshData.cutout[0].position != null && meshData.cutout[0].position.Length > 0)
                {
                    MinMaxBounds(meshData.cutout[0].bounds, ref min, ref max);

                    result.cutout = new GPUCompressedResult.CompressedCutout[maxLodCount];

                    for (int lod = 0; lod < maxLodCount; ++lod)
                    {
                        var meshBulk = meshData.cutout[lod];

                        if (meshBulk.position != null && meshBulk.position.Length > 0 && meshBulk.indices != null)
                        {
                            var compactedMesh = new GPUCompressedResult.CompressedCutout();
                            result.cutout[lod] = compactedMesh;

                            compactedMesh.indices = meshBulk.indices;
                            compactedMesh.position = meshBulk.position;

                            var _uv = meshBulk.uv;
                            var _normal = meshBulk.normal;
                            var _tangent = meshBulk.tangent;
                            var _color = meshBulk.color;
                            var _textureID = meshBulk.textureID;
                            var _alphaUV = meshBulk.alphaUV;
                            var _alphaTextureID = meshBulk.alphaTextureID;

                            //Compress vertex components
                            compactedMesh.misc = new uint[compactedMesh.position.Length];
                            compactedMesh.normalAndTangent = new uint[compactedMesh.position.Length];
                            compactedMesh.uv = new uint[compactedMesh.position.Length];
                            compactedMesh.alphaUV = new uint[compactedMesh.position.Length];

                            for (int j = 0; j < compactedMesh.position.Length; ++j)
                            {
                                float3 normalFloat3 = math.normalize((float3)_normal[j]);
                                float3 tangentFloat3 = math.normalize(new float3(_tangent[j].x, _tangent[j].y, _tangent[j].z));

                                //Transform normal and tangent to octahedral space
                                compactedMesh.normalAndTangent[j] = EncodeNormalAndTangent(normalFloat3, tangentFloat3, _tangent[j].w < 0.0f);
                                compactedMesh.uv[j] = (math.f32tof16(_uv[j].x)) | (math.f32tof16(_uv[j].y) << 16);
                                var colorSRGB = LinearColorToSRGB(_color[j]);
                                uint posterColor = CompressColor(colorSRGB); //Poster vertex colors (3 bits per chanel) For per pixel lighting
                                // Alpha texture IDs are clamped to 0..255 and placed at bits
                                // 11-18, directly above the 11-bit texture ID. Example: texture 5,
                                // alpha 300 and color 3623 give 5 | 255 << 11 | 3623 << 20.
                                compactedMesh.misc[j] = (math.clamp((uint)_textureID[j], 0, 2047u)) //0-11: Texture ID
                                    | (math.clamp((uint)_alphaTextureID[j], 0, 255u) << 11) //11-18: AlphaTexture ID
                                    | (posterColor << 20); //21-32: VertexColor

                                // Packed as two halves exactly like uv: x in the low 16 bits and y
                                // in the high 16 bits.
                                compactedMesh.alphaUV[j] = (math.f32tof16(_alphaUV[j].x)) | (math.f32tof16(_alphaUV[j].y) << 16);
                            }

                            //Copy bone IDs when they are available
                            if (meshData.animationData != null)
                            {
                                if (meshBulk.boneIDs != null)
                                {
                                    compactedMesh.boneIDs = meshBulk.boneIDs;
                                }
                            }
                        }
                    }
                }
            }
        }

        //Decal mesh
        {
            // Decal vertices have no color, so misc holds the texture ID, the alpha texture ID and
            // the flags byte instead.
            RawMeshDataDecal[] meshBulkData = meshData.decal;
            maxLodCount = GetMaxLodCount(meshBulkData);

            if (maxLodCount > 0)
            {
                if (meshData.decal[0].indices != null && meshData.decal[0].indices.Length > 0 && meshData.decal[0].position != null && meshData.decal[0].position.Length > 0)
                {
                    MinMaxBounds(meshData.decal[0].bounds, ref min, ref max);

                    result.decal = new GPUCompressedResult.CompressedDecal[maxLodCount];

                    for (int lod = 0; lod < maxLodCount; ++lod)
                    {
                        var meshBulk = meshData.decal[lod];

                        if (meshBulk.position != null && meshBulk.position.Length > 0 && meshBulk.indices != null)
                        {
                            var compactedMesh = new GPUCompressedResult.CompressedDecal();
                            result.decal[lod] = compactedMesh;

                            compactedMesh.indices = meshBulk.indices;
                            compactedMesh.position = meshBulk.position;

                            var _uv = meshBulk.uv;
                            var _normal = meshBulk.normal;
                            var _tangent = meshBulk.tangent;
                            var _textureID = meshBulk.textureID;
                            var _alphaUV = meshBulk.alphaUV;
                            var _alphaTextureID = meshBulk.alphaTextureID;

                            //Compress vertex components
                            compactedMesh.misc = new uint[compactedMesh.position.Length];
                            compactedMesh.normalAndTangent = new uint[compactedMesh.position.Length];
                            compactedMesh.uv = new uint[compactedMesh.position.Length];
                            compactedMesh.alphaUV = new uint[compactedMesh.position.Length];

                            for (int j = 0; j < compactedMesh.position.Length; ++j)
                            {
                                float3 normalFloat3 = math.normalize((float3)_normal[j]);
                                float3 tangentFloat3 = math.normalize(new float3(_tangent[j].x, _tangent[j].y, _tangent[j].z));

                                //Transform normal and tangent to octahedral space
                                compactedMesh.normalAndTangent[j] = EncodeNormalAndTangent(normalFloat3, tangentFloat3, _tangent[j].w < 0.0f);
                                compactedMesh.uv[j] = (math.f32tof16(_uv[j].x)) | (math.f32tof16(_uv[j].y) << 16);
                                // The flags byte is shifted by 19, so flag bit 0 lands on bit 19
                                // and flag bit 1 on bit 20; flags 3 contribute 0x180000.
                                // meshBulk.flags must have an entry for every vertex.
                                compactedMesh.misc[j] = (math.clamp((uint)_textureID[j], 0, 2047u)) //0-11: Texture ID
                                    | (math.clamp((uint)_alphaTextureID[j], 0, 255u) << 11) //11-18: AlphaTexture ID
                                    | (((uint)meshBulk.flags[j]) << 19); //20: Flags

                                compactedMesh.alphaUV[j] = (math.f32tof16(_alphaUV[j].x)) | (math.f32tof16(_alphaUV[j].y) << 16);
                            }

                            //Copy bone IDs when they are available
                            if (meshData.animationData != null)
                            {
                                if (meshBulk.boneIDs != null)
                                {
                                    compactedMesh.boneIDs = meshBulk.boneIDs;
                                }
                            }
                        }
                    }
                }
            }
        }

        //Vegetation opaque
        {
            // Vegetation opaque vertices have no color, so misc holds only the texture ID.
            // CompressedVegetationOpaque derives from CompressedBase, which has no boneIDs field,
            // so this block copies none.
            RawMeshDataVegetationOpaque[] meshBulkData = meshData.vegetationOpaque;
            maxLodCount = GetMaxLodCount(meshBulkData);

            if (maxLodCount > 0)
            {
                if (meshData.vegetationOpaque[0].indices != null && meshData.vegetationOpaque[0].indices.Length > 0 && meshData.vegetationOpaque[0].position != null && meshData.vegetationOpaque[0].position.Length > 0)
                {
                    MinMaxBounds(meshData.vegetationOpaque[0].bounds, ref min, ref max);

                    result.vegetationOpaque = new GPUCompressedResult.CompressedVegetationOpaque[maxLodCount];

                    for (int lod = 0; lod < maxLodCount; ++lod)
                    {
                        var meshBulk = meshData.vegetationOpaque[lod];

                        if (meshBulk.position != null && meshBulk.position.Length > 0 && meshBulk.indices != null)
                        {
                            var compactedMesh = new GPUCompressedResult.CompressedVegetationOpaque();
                            result.vegetationOpaque[lod] = compactedMesh;

                            compactedMesh.indices = meshBulk.indices;
                            compactedMesh.position = meshBulk.position;

                            var _uv = meshBulk.uv;
                            var _normal = meshBulk.normal;
                            var _tangent = meshBulk.tangent;
                            var _textureID = meshBulk.textureID;

                            //Compress vertex components
                            compactedMesh.misc = new uint[compactedMesh.position.Length];
                            compactedMesh.normalAndTangent = new uint[compactedMesh.position.Length];
                            compactedMesh.uv = new uint[compactedMesh.position.Length];

                            for (int j = 0; j < compactedMesh.position.Length; ++j)
                            {
                                float3 normalFloat3 = math.normalize((float3)_normal[j]);
                                float3 tangentFloat3 = math.normalize(new float3(_tangent[j].x, _tangent[j].y, _tangent[j].z));

                                //Transform normal and tangent to octahedral space
                                compactedMesh.normalAndTangent[j] = EncodeNormalAndTangent(normalFloat3, tangentFloat3, _tangent[j].w < 0.0f);
                                compactedMesh.uv[j] = (math.f32tof16(_uv[j].x)) | (math.f32tof16(_uv[j].y) << 16);
                                //no vertex color
                                compactedMesh.misc[j] = (math.clamp((uint)_textureID[j], 0, 2047u)); //0-11: Texture ID
                            }
                        }
                    }
                }
            }
        }

        //Vegetation leaves
        {
            // Leaves are packed like the opaque kind, with texture ID and posterized color in
            // misc. CompressedVegetationLeaves derives from CompressedBase and so carries no bone
            // IDs.
            RawMeshDataVegetationLeaves[] meshBulkData = meshData.vegetationLeaves;
            maxLodCount = GetMaxLodCount(meshBulkData);

            if (maxLodCount > 0)
            {
                if (meshData.vegetationLeaves[0].indices != null && meshData.vegetationLeaves[0].indices.Length > 0 && meshData.vegetationLeaves[0].position != null && meshData.vegetationLeaves[0].position.Length > 0)
                {
                    MinMaxBounds(meshData.vegetationLeaves[0].bounds, ref min, ref max);

                    result.vegetationLeaves = new GPUCompressedResult.CompressedVegetationLeaves[maxLodCount];

                    for (int lod = 0; lod < maxLodCount; ++lod)
                    {
                        var meshBulk = meshData.vegetationLeaves[lod];

                        if (meshBulk.position != null && meshBulk.position.Length > 0 && meshBulk.indices != null)
                        {
                            var compactedMesh = new GPUCompressedResult.CompressedVegetationLeaves();
                            result.vegetationLeaves[lod] = compactedMesh;

                            compactedMesh.indices = meshBulk.indices;
                            compactedMesh.position = meshBulk.position;

                            var _uv = meshBulk.uv;
                            var _normal = meshBulk.normal;
                            var _tangent = meshBulk.tangent;
                            var _color = meshBulk.color;
                            var _textureID = meshBulk.textureID;

                            //Compress vertex components
                            compactedMesh.misc = new uint[compactedMesh.position.Length];
                            compactedMesh.normalAndTangent = new uint[compactedMesh.position.Length];
                            compactedMesh.uv = new uint[compactedMesh.position.Length];

                            for (int j = 0; j < compactedMesh.position.Length; ++j)
                            {
                                float3 normalFloat3 = math.normalize((float3)_normal[j]);
                                float3 tangentFloat3 = math.normalize(new float3(_tangent[j].x, _tangent[j].y, _tangent[j].z));

                                //Transform normal and tangent to octahedral space
                                compactedMesh.normalAndTangent[j] = EncodeNormalAndTangent(normalFloat3, tangentFloat3, _tangent[j].w < 0.0f);
                                compactedMesh.uv[j] = (math.f32tof16(_uv[j].x)) | (math.f32tof16(_uv[j].y) << 16);
                                var colorSRGB = LinearColorToSRGB(_color[j]);
                                uint posterColor = CompressColor(colorSRGB); //Poster vertex colors (3 bits per chanel) For per pixel lighting
                                compactedMesh.misc[j] = (math.clamp((uint)_textureID[j], 0, 2047u)) //0-11: Texture ID
                                    | (posterColor << 20); //21-32: VertexColor
                            }
                        }
                    }
                }
            }
        }

        // SetMinMax turns the merged corners into a center and extents covering the LOD 0 bounds
        // of each converted kind.
        result.bounds = new Bounds();
        result.bounds.SetMinMax(min, max);

        return result;
    }

    /// <summary>
    /// Result of ToGPUCompressed. An array field is null for a kind that was not converted, and
    /// element i of a non-null array is LOD i, which may itself be null.
    /// </summary>
    public struct GPUCompressedResult
    {
        [Tooltip("Mesh id")]
        public int id;

        [Tooltip("Animation data. Might be null if no animation is available")]
        public MeshDataBlob.CompressedAnimationData animationData;

        [Tooltip("The bounds containing all (sub)meshes")]
        public Bounds bounds;

        [Tooltip("Per LOD opaque mesh data")]
        public CompressedOpaque[] opaque;
        public CompressedCutout[] cutout;
        [Tooltip("Per LOD decal mesh data")]
        public CompressedDecal[] decal;
        public CompressedVegetationOpaque[] vegetationOpaque;
        public CompressedVegetationLeaves[] vegetationLeaves;

        #region GPU COMPACTED CLASSES
        /// <summary>
        /// Per-vertex packed arrays, each as long as position. Their bit layouts come from
        /// EncodeNormalAndTangent, the f32tof16 packing and the misc packing in ToGPUCompressed.
        /// </summary>
        public class CompressedBase
        {
            [Tooltip("Triangles")]
            public int[] indices;
            [Tooltip("Uncompressed")]
            public Vector3[] position;
            [Tooltip("bit 1-10 = Normal X, bit 11-20 = Normal Y, bit 21-30 = Tangent angle, bit 31 = normal.z sign, bit 32 = negative bitangent\r\nNormals: Octahedral encoded\r\nTangent: Angle encoded")]
            public uint[] normalAndTangent;
            [Tooltip("lower 16 bit = x, higher 16 bit = y. \r\nDecode: x = f16tof32(x), y = f16tof32(y)")]
            public uint[] uv;
            [Tooltip("bit 1-11 (11bit): TextureID, bit 21-32: (12bit) 3*4 bit color (r,g,b)")]
            public uint[] misc;
        }
        /// <summary>
        /// Adds the raw per-vertex bone table, shared by reference with the raw mesh when animation
        /// data is present.
        /// </summary>
        public class CompressedBoneBase : CompressedBase
        {
            [Tooltip("Uncompressed bone IDs")]
            public byte[] boneIDs;
        }
        public class CompressedOpaque : CompressedBoneBase
        {

        }
        /// <summary>
        /// CompressedDecal derives from this class, so decal results also carry alphaUV and
        /// boneIDs.
        /// </summary>
        public class CompressedCutout : CompressedOpaque
        {
            [Tooltip("bit 1-11 (11bit): TextureID, bit 12-19 (8bit): Alpha TextureID, bit 21-32: (12bit) 3*4 bit color (r,g,b)")]
            public uint[] misc;
            [Tooltip("lower 16 bit = x, higher 16 bit = y. \r\nDecode: x = f16tof32(x), y = f16tof32(y)")]
            public uint[] alphaUV;
        }
        public class CompressedDecal : CompressedCutout
        {
            public uint[] misc;
        }
        //No vertex color for now!
        public class CompressedVegetationOpaque : CompressedBase
        {
            public uint[] misc;
        }
        //has vertex color
        public class CompressedVegetationLeaves : CompressedBase
        {

        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Result of ToUnity. For each kind, element i of the Mesh array is LOD i, or null when that
    /// LOD had no positions, and the bone tables next to it use the same LOD indexing.
    /// </summary>
    public struct UnityResult
    {
        public int id;

        public Mesh[] opaque;
        [Tooltip("Per LOD vertex->bone lut. Might be null if there is no animation available")]
        public byte[][] opaqueBoneIDs;

        public Mesh[] cutout;
        [Tooltip("Per LOD vertex->bone lut. Might be null if there is no animation available")]
        public byte[][] cutoutBoneIDs;

        public Mesh[] decal;
        [Tooltip("Per LOD vertex->bone lut. Might be null if there is no animation available")]
        public byte[][] decalBoneIDs;

        public Mesh[] vegetationOpaque;
        [Tooltip("Per LOD vertex->bone lut. Might be null if there is no animation available")]
        public byte[][] vegetationOpaqueBoneIDs;


        public Mesh[] vegetationLeaves;
        [Tooltip("Per LOD vertex->bone lut. Might be null if there is no animation available")]
        public byte[][] vegetationLeavesBoneIDs;

        [Tooltip("Animation data. Might be null if no animation is available")]
        public MeshDataBlob.CompressedAnimationData animationData;
    }

    /// <summary>
    /// Builds Unity Mesh objects from LOD 0 of the opaque, cutout, decal and vegetation-leaves
    /// data. For each LOD with positions, it fills a temporary NativeArray with interleaved vertex
    /// structs, uploads it with the matching layout, uploads the indices as 32-bit values, and
    /// declares one triangle submesh over all indices with the raw bounds. A LOD with positions is
    /// converted even when its indices are empty, but its indices array must not be null.
    /// </summary>
    public UnityResult ToUnity()
    {
        // Only id and animationData are set here; fields not assigned by the blocks below stay
        // null.
        var result = new UnityResult
        {
            id = id,
            animationData = this.meshData.animationData,
        };

        //Opaque mesh
        {
            RawMeshDataOpaque[] meshBulkData = meshData.opaque;
            int maxLodCount = GetMaxLodCount(meshBulkData);

            if (maxLodCount > 0)
            {
                result.opaque = new Mesh[maxLodCount];

                // The per-LOD bone table is created only when LOD 0 has bone IDs. It then holds
                // each LOD's own boneIDs reference, which may be null for later LODs.
                if (meshData.opaque[0].boneIDs != null)
                {
                    result.opaqueBoneIDs = new byte[maxLodCount][];
                    for (int lod = 0; lod < maxLodCount; ++lod)
                    {
                        result.opaqueBoneIDs[lod] = meshData.opaque[lod].boneIDs;
                    }
                }

                for (int lod = 0; lod < maxLodCount; ++lod)
                {
                    Mesh mesh = null;
                    var meshBulk = meshData.opaque[lod];
                    // A LOD without positions leaves a null Mesh in the array.
                    if (meshBulk.position != null && meshBulk.position.Length > 0)
                    {
                        mesh = new Mesh();

                        int vertexCount = meshBulk.position.Length;

                        // 32-bit indices allow meshes with more than 65535 vertices. Both buffer
                        // sizes must be set before the SetVertexBufferData and SetIndexBufferData
                        // uploads below write into them.
                        mesh.SetIndexBufferParams(meshBulk.indices.Length, IndexFormat.UInt32);
                        mesh.SetVertexBufferParams(vertexCount, opaqueLayout);

                        // Allocator.Temp gives short-lived native memory holding one vertex struct
                        // per vertex, filled in order of j.
                        NativeArray<VertexDataOpaque> vertexData = new NativeArray<VertexDataOpaque>(vertexCount, Allocator.Temp);

                        for (int j = 0; j < vertexCount; ++j)
                        {
                            var vertex = new VertexDataOpaque();

                            Vector3 v = meshBulk.position[j];
                            vertex.posX = v.x;
                            vertex.posY = v.y;
                            vertex.posZ = v.z;

                            vertex.posW_empty = 0;
                            var normal = meshBulk.normal[j];
                            // Normals in [-1, 1] are scaled to the SNorm16 range and truncated
                            // toward zero, so 0.5 becomes 16383 and -1 becomes -32767; the SNorm16
                            // format divides by 32767 again on read.
                            vertex.normalX = (short)(normal.x * 32767);
                            vertex.normalY = (short)(normal.y * 32767);
                            vertex.normalZ = (short)(normal.z * 32767);
                            vertex.normalW_empty = 0;

                            // Tangent w, normally ±1, becomes ±32767, so its sign survives as the
                            // bitangent direction.
                            Vector4 tangent = meshBulk.tangent[j];
                            vertex.tangentX = (short)(tangent.x * 32767);
                            vertex.tangentY = (short)(tangent.y * 32767);
                            vertex.tangentZ = (short)(tangent.z * 32767);
                            vertex.tangentW = (short)(tangent.w * 32767);

                            // Vertex colors get the same LinearColorToSRGB transform as in
                            // ToGPUCompressed before being stored as UNorm8.
                            var linearColor = meshBulk.color[j];
                            var colorSRGB = LinearColorToSRGB(linearColor);

                            vertex.color = colorSRGB;

                            // UVs are narrowed to halves for the Float16 TexCoord0 attribute, the
                            // same precision as the GPU-compressed path.
                            vertex.uv0 = new half2((half)meshBulk.uv[j].x, (half)meshBulk.uv[j].y);
                            // The ushort cast keeps only the low 16 bits of the texture ID;
                            // TexCoord1 is UInt16, so the shader sees the integer value.
                            vertex.uv1X_textureID = (ushort)meshBulk.textureID[j];
                            vertex.uv1Y_empty = 0;

                            vertexData[j] = vertex;
                        }

                        // Uploads the whole vertex range from index 0 of the NativeArray into
                        // stream 0.
                        mesh.SetVertexBufferData(vertexData, 0, 0, vertexCount, 0, MeshUpdateFlags.DontValidateIndices);

                        // DontValidateIndices skips Unity's check that indices lie below the
                        // vertex count, so raw indices must already be in range.
                        mesh.SetIndexBufferData(meshBulk.indices, 0, 0, meshBulk.indices.Length, MeshUpdateFlags.DontValidateIndices);

                        // One submesh spans the full index buffer as a triangle list, so
                        // indices.Length should be a multiple of 3. DontRecalculateBounds keeps
                        // the raw bounds instead of scanning the vertices, and mesh.bounds is then
                        // set to the same box.
                        mesh.subMeshCount = 1;
                        var subMesh = new SubMeshDescriptor();
                        subMesh.baseVertex = 0;
                        subMesh.bounds = meshBulk.bounds;
                        subMesh.indexCount = meshBulk.indices.Length;
                        subMesh.indexStart = 0;
                        subMesh.topology = MeshTopology.Triangles;
                        mesh.SetSubMesh(0, subMesh, MeshUpdateFlags.DontRecalculateBounds);

                        mesh.bounds = meshBulk.bounds;

                        // Opaque meshes are named after the asset's stringID plus "_LOD" and the
                        // LOD number, for example "_LOD0".
                        mesh.name = stringID + "_LOD" + lod;
                    }

                    result.opaque[lod] = mesh;
                }
            }
        }

        //Cutout mesh
        {
            RawMeshDataCutout[] meshBulkData = meshData.cutout;
            int maxLodCount = GetMaxLodCount(meshBulkData);

            if (maxLodCount > 0)
            {
                result.cutout = new Mesh[maxLodCount];

                for (int lod = 0; lod < maxLodCount; ++lod)
                {
                    Mesh mesh = null;
                    var meshBulk = meshData.cutout[lod];

                    // The cutout bone table is rebuilt on every pass of the LOD loop whenever LOD
                    // 0 has bone IDs, and each time it holds every LOD's boneIDs reference.
                    if (meshData.cutout[0].boneIDs != null)
                    {
                        result.cutoutBoneIDs = new byte[maxLodCount][];
                        for (int boneLod = 0; boneLod < maxLodCount; ++boneLod)
                        {
                            result.cutoutBoneIDs[boneLod] = meshData.cutout[boneLod].boneIDs;
                        }
                    }

                    // A null LOD entry is skipped here and leaves a null Mesh.
                    if (meshBulk != null)
                    {
                        if (meshBulk.position != null && meshBulk.position.Length > 0)
                        {
                            mesh = new Mesh();

                            int vertexCount = meshBulk.position.Length;

                            mesh.SetIndexBufferParams(meshBulk.indices.Length, IndexFormat.UInt32);
                            mesh.SetVertexBufferParams(vertexCount, cutoutLayout);

                            NativeArray<VertexDataCutout> vertexData = new NativeArray<VertexDataCutout>(vertexCount, Allocator.Temp);
                            for (int j = 0; j < vertexCount; ++j)
                            {
                                var vertex = new VertexDataCutout();

                                Vector3 v = meshBulk.position[j];
                                vertex.posX = v.x;
                                vertex.posY = v.y;
                                vertex.posZ = v.z;

                                vertex.posW_empty = 0;
                                var normal = meshBulk.normal[j];
                                vertex.normalX = (short)(normal.x * 32767);
                                vertex.normalY = (short)(normal.y * 32767);
                                vertex.normalZ = (short)(normal.z * 32767);
                                vertex.normalW_empty = 0;

                                Vector4 tangent = meshBulk.tangent[j];
                                vertex.tangentX = (short)(tangent.x * 32767);
                                vertex.tangentY = (short)(tangent.y * 32767);
                                vertex.tangentZ = (short)(tangent.z * 32767);
                                vertex.tangentW = (short)(tangent.w * 32767);

                                var linearColor = meshBulk.color[j];
                                var colorSRGB = LinearColorToSRGB(linearColor);

                                vertex.color = colorSRGB;

                                vertex.uv0 = new half2((half)meshBulk.uv[j].x, (half)meshBulk.uv[j].y);
                                vertex.uv1X_textureID = (ushort)meshBulk.textureID[j];
                                // The alpha texture ID goes whole into TexCoord1.y as a ushort,
                                // and alphaUV goes into TexCoord2 as halves.
                                vertex.uv1Y_AlphaTextureID = (ushort)meshBulk.alphaTextureID[j];
                                vertex.uv2 = new half2((half)meshBulk.alphaUV[j].x, (half)meshBulk.alphaUV[j].y);

                                vertexData[j] = vertex;
                            }

                            mesh.SetVertexBufferData(vertexData, 0, 0, vertexCount, 0, MeshUpdateFlags.DontValidateIndices);

                            mesh.SetIndexBufferData(meshBulk.indices, 0, 0, meshBulk.indices.Length, MeshUpdateFlags.DontValidateIndices);

                            mesh.subMeshCount = 1;
                            var subMesh = new SubMeshDescriptor();
                            subMesh.baseVertex = 0;
                            subMesh.bounds = meshBulk.bounds;
                            subMesh.indexCount = meshBulk.indices.Length;
                            subMesh.indexStart = 0;
                            subMesh.topology = MeshTopology.Triangles;
                            mesh.SetSubMesh(0, subMesh, MeshUpdateFlags.DontRecalculateBounds);

                            mesh.bounds = meshBulk.bounds;

                            // Cutout meshes get the "_cutout" suffix with no LOD number.
                            mesh.name = stringID + "_cutout";
                        }
                    }
                    result.cutout[lod] = mesh;
                }
            }
        }

        //Decal mesh
        {
            RawMeshDataDecal[] meshBulkData = meshData.decal;
            int maxLodCount = GetMaxLodCount(meshBulkData);

            if (maxLodCount > 0)
            {
                result.decal = new Mesh[maxLodCount];

                for (int lod = 0; lod < maxLodCount; ++lod)
                {
                    Mesh mesh = null;
                    var meshBulk = meshData.decal[lod];

                    if (meshData.decal[0].boneIDs != null)
                    {
                        result.decalBoneIDs = new byte[maxLodCount][];
                        for (int boneLod = 0; boneLod < maxLodCount; ++boneLod)
                        {
                            result.decalBoneIDs[boneLod] = meshData.decal[boneLod].boneIDs;
                        }
                    }

                    if (meshBulk != null)
                    {
                        if (meshBulk.position != null && meshBulk.position.Length > 0)
                        {
                            mesh = new Mesh();

                            int vertexCount = meshBulk.position.Length;

                            mesh.SetIndexBufferParams(meshBulk.indices.Length, IndexFormat.UInt32);
                            // Decal vertices have no tangent or color, so the decal layout and
                            // VertexDataDecal are used and meshBulk.tangent is not read.
                            mesh.SetVertexBufferParams(vertexCount, decalLayout);

                            NativeArray<VertexDataDecal> vertexData = new NativeArray<VertexDataDecal>(vertexCount, Allocator.Temp);
                            for (int j = 0; j < vertexCount; ++j)
                            {
                                var vertex = new VertexDataDecal();

                                Vector3 v = meshBulk.position[j];
                                vertex.posX = v.x;
                                vertex.posY = v.y;
                                vertex.posZ = v.z;

                                vertex.posW_empty = 0;
                                var normal = meshBulk.normal[j];
                                vertex.normalX = (short)(normal.x * 32767);
                                vertex.normalY = (short)(normal.y * 32767);
                                vertex.normalZ = (short)(normal.z * 32767);
                                vertex.normalW_empty = 0;

                                vertex.uv0 = new half2((half)meshBulk.uv[j].x, (half)meshBulk.uv[j].y);
                                // The next step keeps only the low 8 bits of the alpha texture ID,
                                // masked rather than clamped as in ToGPUCompressed, and puts the
                                // flags byte from bit 8 up. Example: alpha ID 300 gives 300 & 0xFF
                                // = 44 and flags 3 give 0x300, so the field is 44 | 768 = 812.
                                vertex.uv1X_textureID = (ushort)meshBulk.textureID[j];

                                //lower 8 bits: alpha texture ID; bit 9: read albedo flag, bit 10: write normal flag
                                vertex.uv1Y_alphaTextureIDandFlags = (ushort)((meshBulk.alphaTextureID[j] & 0xFF) | ((meshBulk.flags[j]) << 8));

                                vertex.uv2 = new half2((half)meshBulk.alphaUV[j].x, (half)meshBulk.alphaUV[j].y);

                                vertexData[j] = vertex;
                            }

                            mesh.SetVertexBufferData(vertexData, 0, 0, vertexCount, 0, MeshUpdateFlags.DontValidateIndices);

                            mesh.SetIndexBufferData(meshBulk.indices, 0, 0, meshBulk.indices.Length, MeshUpdateFlags.DontValidateIndices);

                            mesh.subMeshCount = 1;
                            var subMesh = new SubMeshDescriptor();
                            subMesh.baseVertex = 0;
                            subMesh.bounds = meshBulk.bounds;
                            subMesh.indexCount = meshBulk.indices.Length;
                            subMesh.indexStart = 0;
                            subMesh.topology = MeshTopology.Triangles;
                            mesh.SetSubMesh(0, subMesh, MeshUpdateFlags.DontRecalculateBounds);

                            mesh.bounds = meshBulk.bounds;

                            mesh.name = stringID + "_decal";
                        }
                    }
                    result.decal[lod] = mesh;
                }
            }
        }

        //Vegetation leaves
        {
            RawMeshDataVegetationLeaves[] meshBulkData = meshData.vegetationLeaves;
            int maxLodCount = GetMaxLodCount(meshBulkData);

            if (maxLodCount > 0)
            {
                result.vegetationLeaves = new Mesh[maxLodCount];

                for (int lod = 0; lod < maxLodCount; ++lod)
                {
                    Mesh mesh = null;
                    var meshBulk = meshData.vegetationLeaves[lod];

                    // Same bone-table rule as the cutout block: rebuilt on each LOD pass whenever
                    // LOD 0 has bone IDs.
                    if (meshData.vegetationLeaves[0].boneIDs != null)
                    {
                        result.vegetationLeavesBoneIDs = new byte[maxLodCount][];
                        for (int boneLod = 0; boneLod < maxLodCount; ++boneLod)
                        {
                            result.vegetationLeavesBoneIDs[boneLod] = meshData.vegetationLeaves[boneLod].boneIDs;
                        }
                    }

                    if (meshBulk != null)
                    {
                        if (meshBulk.position != null && meshBulk.position.Length > 0)
                        {
                            mesh = new Mesh();

                            int vertexCount = meshBulk.position.Length;

                            mesh.SetIndexBufferParams(meshBulk.indices.Length, IndexFormat.UInt32);
                            // Leaves reuse the opaque vertex format through
                            // VertexDataVegetationLeaves and vegetationLeavesLayout.
                            mesh.SetVertexBufferParams(vertexCount, vegetationLeavesLayout);

                            NativeArray<VertexDataVegetationLeaves> vertexData = new NativeArray<VertexDataVegetationLeaves>(vertexCount, Allocator.Temp);
                            for (int j = 0; j < vertexCount; ++j)
                            {
                                var vertex = new VertexDataVegetationLeaves();

                                Vector3 v = meshBulk.position[j];
                                vertex.posX = v.x;
                                vertex.posY = v.y;
                                vertex.posZ = v.z;

                                vertex.posW_empty = 0;
                                var normal = meshBulk.normal[j];
                                vertex.normalX = (short)(normal.x * 32767);
                                vertex.normalY = (short)(normal.y * 32767);
                                vertex.normalZ = (short)(normal.z * 32767);
                                vertex.normalW_empty = 0;

                                Vector4 tangent = meshBulk.tangent[j];
                                vertex.tangentX = (short)(tangent.x * 32767);
                                vertex.tangentY = (short)(tangent.y * 32767);
                                vertex.tangentZ = (short)(tangent.z * 32767);
                                vertex.tangentW = (short)(tangent.w * 32767);

                                var linearColor = meshBulk.color[j];
                                var colorSRGB = LinearColorToSRGB(linearColor);

                                vertex.color = colorSRGB;

                                vertex.uv0 = new half2((half)meshBulk.uv[j].x, (half)meshBulk.uv[j].y);
                                vertex.uv1X_textureID = (ushort)meshBulk.textureID[j];
                                vertex.uv1Y_empty = 0;

                                vertexData[j] = vertex;
                            }

                            mesh.SetVertexBufferData(vertexData, 0, 0, vertexCount, 0, MeshUpdateFlags.DontValidateIndices);

                            mesh.SetIndexBufferData(meshBulk.indices, 0, 0, meshBulk.indices.Length, MeshUpdateFlags.DontValidateIndices);

                            mesh.subMeshCount = 1;
                            var subMesh = new SubMeshDescriptor();
                            subMesh.baseVertex = 0;
                            subMesh.bounds = meshBulk.bounds;
                            subMesh.indexCount = meshBulk.indices.Length;
                            subMesh.indexStart = 0;
                            subMesh.topology = MeshTopology.Triangles;
                            mesh.SetSubMesh(0, subMesh, MeshUpdateFlags.DontRecalculateBounds);

                            mesh.bounds = meshBulk.bounds;

                            mesh.name = stringID + "_LOD" + lod;
  
                        }
                    }
                    result.vegetationLeaves[lod] = mesh;
                }
            }
        }

        return result;
    }



    /// <summary>
    /// After the arrays are set to null, GetMaxLodCount returns 0 for every kind, so both
    /// converters return results without meshes. Results of earlier conversions still hold their
    /// shared references to these arrays and to the animation data.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        meshData.opaque = null;
        meshData.cutout = null;
        meshData.decal = null;
        meshData.vegetationOpaque = null;
        meshData.vegetationLeaves = null;
        meshData.animationData = null;
    }

    /// <summary>
    /// Creates a new asset and fills it through the overload below.
    /// </summary>
    public static MeshAsset FromUnity(string stringID, RawMeshDataOpaque[] opaqueMesh, RawMeshDataCutout[] cutoutMesh, RawMeshDataDecal[] decalMesh, RawMeshDataVegetationOpaque[] vegetationOpaque, RawMeshDataVegetationLeaves[] vegetationLeaves, MeshDataBlob.CompressedAnimationData animationData)
    {
        var result = new MeshAsset();
        FromUnity(stringID, opaqueMesh, cutoutMesh, decalMesh, vegetationOpaque, vegetationLeaves, animationData, result);
        return result;
    }

    /// <summary>
    /// Sets the ID and stores each argument in meshData as given, without copying or validating.
    /// Any argument may be null, which later makes that kind count as absent.
    /// </summary>
    public static void FromUnity(string stringID, RawMeshDataOpaque[] opaqueMesh, RawMeshDataCutout[] cutoutMesh, RawMeshDataDecal[] decalMesh, RawMeshDataVegetationOpaque[] vegetationOpaque, RawMeshDataVegetationLeaves[] vegetationLeaves, MeshDataBlob.CompressedAnimationData animationData, MeshAsset asset)
    {
        asset.SetID(stringID);

        asset.meshData.opaque = opaqueMesh;
        asset.meshData.cutout = cutoutMesh;
        asset.meshData.decal = decalMesh;
        asset.meshData.vegetationOpaque = vegetationOpaque;
        asset.meshData.vegetationLeaves = vegetationLeaves;
        asset.meshData.animationData = animationData;
    }

    #endregion

    /// <summary>
    /// Leaves meshData with every field null; the static FromUnity overload starts from this state.
    /// </summary>
    public MeshAsset()
    {
    }

    /// <summary>
    /// Runs the same assignments as the static FromUnity on this instance after the base
    /// constructor receives stringID.
    /// </summary>
    public MeshAsset(string stringID, RawMeshDataOpaque[] opaqueMesh, RawMeshDataCutout[] cutoutMesh, RawMeshDataDecal[] decalMesh, RawMeshDataVegetationOpaque[] vegetationOpaque, RawMeshDataVegetationLeaves[] vegetationLeaves, MeshDataBlob.CompressedAnimationData animationData) : base(stringID)
    {
        FromUnity(stringID, opaqueMesh, cutoutMesh, decalMesh, vegetationOpaque, vegetationLeaves, animationData, this);
    }

    /// <summary>
    /// Raises each of r, g and b, on a 0..1 scale, to the power 2.2 and truncates back to a byte;
    /// alpha passes through unchanged. Example: 128 gives (128/255)^2.2 ≈ 0.2195, times 255 is
    /// 55.98, stored as 55. 0 and 255 map to themselves.
    /// </summary>
    private Color32 LinearColorToSRGB(Color32 c)
    {
        c.r = (byte)(Mathf.Pow(c.r / 255f, 2.2f) * 255f);
        c.g = (byte)(Mathf.Pow(c.g / 255f, 2.2f) * 255f);
        c.b = (byte)(Mathf.Pow(c.b / 255f, 2.2f) * 255f);
        return c;
    }

    /// <summary>
    /// Returns how many LODs a converter will process: 0 for a null or empty array, otherwise the
    /// array length capped at MAX_LODS_PER_MESH. With the cap at 1, an array of 3 LODs yields 1, so
    /// only index 0 is ever read.
    /// </summary>
    private int GetMaxLodCount(RawMeshDataBase[] meshDataBase)
    {
        return meshDataBase != null ? math.min(meshDataBase.Length, MAX_LODS_PER_MESH) : 0;
    }

    /// <summary>
    /// Serializes the asset, including the public meshData field and its animation data, with
    /// OdinSerializer's binary format; FromBytes and FromStream read that format back.
    /// </summary>
    public static byte[] ToBytes(MeshAsset asset)
    {
        byte[] serialized = SerializationUtility.SerializeValue<MeshAsset>(asset, OdinSerializer.DataFormat.Binary);
        return serialized;
    }

    /// <summary>
    /// Deserializes bytes in the format ToBytes writes into a new MeshAsset.
    /// </summary>
    public static MeshAsset FromBytes(byte[] bytes)
    {
        MeshAsset deserialized = SerializationUtility.DeserializeValue<MeshAsset>(bytes, OdinSerializer.DataFormat.Binary);
        return deserialized;
    }

    /// <summary>
    /// Same as FromBytes, but reads the binary data from a stream instead of a byte array.
    /// </summary>
    public static MeshAsset FromStream(Stream stream)
    {
        MeshAsset deserialized = SerializationUtility.DeserializeValue<MeshAsset>(stream, OdinSerializer.DataFormat.Binary);

        return deserialized;
    }

    /// <summary>
    /// Implemented by the opaque, cutout and decal vertex structs, giving one way to get and set
    /// positions across those layouts.
    /// </summary>
    public interface IPositionAccessor
    {
        public void SetPosition(float x, float y, float z);

        public void GetPosition(out float x, out float y, out float z);
    }
}
}
