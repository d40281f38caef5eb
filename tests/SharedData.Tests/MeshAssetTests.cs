/*
 * Checks MeshAsset, which takes opaque, cutout and decal mesh data from Unity, serialises it,
 * packs it into compressed GPU buffers with ToGPUCompressed and rebuilds Unity meshes with
 * ToUnity. Triangle builds one three-vertex opaque mesh whose values hit edge cases: a texture ID
 * below zero and one above the field range, a black transparent vertex colour, and tangent w of
 * both +1 and -1. The tests read back the bit fields of the packed uint arrays and the vertex
 * layout of the rebuilt mesh. They also check the compressed animation matrix and the animation
 * lookups.
 */
using System;
using System.IO;
using Assets;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;
using static Assets.MeshAsset;

public class MeshAssetTests
{
    /// <summary>
    /// The optional boneIDs let one test attach bones to the same triangle.
    /// </summary>
    private static RawMeshDataOpaque Triangle(byte[] boneIDs = null)
    {
        var up = new Vector3(0, 0, 1);
        return new RawMeshDataOpaque(
            new[] { 0, 1, 2 },
            new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0) },
            new Bounds(new Vector3(0.5f, 0.5f, 0), new Vector3(1, 1, 0)),
            new[] { up, up, up },
            new[] { new Vector4(1, 0, 0, 1), new Vector4(1, 0, 0, -1), new Vector4(1, 0, 0, 1) },
            boneIDs,
            new[] { new Vector2(0.5f, 1f), new Vector2(0, 0), new Vector2(1, 1) },
            new[] { 1f, 1f, 1f },
            new[] { 5, -1, 3000 },
            new[] { new Color32(255, 128, 0, 255), new Color32(0, 0, 0, 0), new Color32(255, 255, 255, 255) });
    }

    [Fact]
    public void TriangleIsPackedForTheGpuAfterItsBytes()
    {
        var asset = MeshAsset.FromUnity("mesh_rock", new[] { Triangle() }, null, null, null, null, null);
        // The asset goes through bytes and a stream before packing, so packing works on read-back
        // data.
        var read = MeshAsset.FromStream(new MemoryStream(MeshAsset.ToBytes(asset)));

        var packed = read.ToGPUCompressed();

        Assert.Equal(asset.id, packed.id);
        Assert.Null(packed.cutout);
        // A bounds centre of (0.5, 0.5, 0) with size (1, 1, 0) gives min (0, 0, 0) and max (1, 1,
        // 0).
        Assert.Equal(new Vector3(0, 0, 0), packed.bounds.min);
        Assert.Equal(new Vector3(1, 1, 0), packed.bounds.max);
        var opaque = packed.opaque[0];
        Assert.Equal(3, opaque.position.Length);
        // 0x3800 and 0x3C00 are the half-precision encodings of 0.5 and 1.0, so u sits in the low
        // 16 bits and v in the high 16.
        Assert.Equal(0x3800u | (0x3C00u << 16), opaque.uv[0]);
        // Colour 255/128/0/255 darkened by the 2.2 curve gives 255/55/0/255, kept at 3 bits a channel.
        Assert.Equal(5u | ((7u | 1u << 3 | 0u << 6 | 7u << 9) << 20), opaque.misc[0]);
        // Texture IDs -1 and 3000 both come out as 2047, the full 11-bit field; 3000 cannot fit,
        // so it is clamped rather than masked.
        Assert.Equal(2047u, opaque.misc[1] & 0x7FF);
        Assert.Equal(2047u, opaque.misc[2] & 0x7FF);
        Assert.Null(opaque.boneIDs);

        uint normalAndTangent = opaque.normalAndTangent[0];
        // A normal of (0, 0, 1) puts 511, about half of the 10-bit range, into each of the first
        // two fields.
        Assert.Equal(511u, normalAndTangent & 0x3FF);
        Assert.Equal(511u, (normalAndTangent >> 10) & 0x3FF);
        Assert.Equal(255u, (normalAndTangent >> 20) & 0x3FF);
        Assert.Equal(1u, (normalAndTangent >> 30) & 1);
        // Bit 31 follows the sign of tangent w: it is set for +1 on vertex 0 and clear for -1 on
        // vertex 1.
        Assert.Equal(1u, normalAndTangent >> 31);
        Assert.Equal(0u, opaque.normalAndTangent[1] >> 31);
    }

    [Fact]
    public void BoneIdsGoWithTheAnimationOnly()
    {
        var animation = new MeshDataBlob.CompressedAnimationData();
        // Both assets carry the same bone IDs. Only the one given animation data packs them for
        // the GPU, while ToUnity keeps them either way.
        var withBones = MeshAsset.FromUnity("mesh_a", new[] { Triangle(new byte[] { 1, 2, 3 }) }, null, null, null, null, animation);
        var withoutAnimation = MeshAsset.FromUnity("mesh_b", new[] { Triangle(new byte[] { 1, 2, 3 }) }, null, null, null, null, null);

        Assert.Equal(new byte[] { 1, 2, 3 }, withBones.ToGPUCompressed().opaque[0].boneIDs);
        Assert.Null(withoutAnimation.ToGPUCompressed().opaque[0].boneIDs);
        Assert.Equal(new byte[] { 1, 2, 3 }, withoutAnimation.ToUnity().opaqueBoneIDs[0]);
    }

    [Fact]
    public void CutoutKeepsBothTextureIdsAndTheAlphaUv()
    {
        var t = Triangle();
        // The cutout gets its own texture IDs 1, 2, 3 and alpha texture IDs 7, 8, 600. The decal
        // reuses the alpha UVs with alpha IDs 7, 8, 300 and decal flags 0, 0, 1.
        var cutout = new RawMeshDataCutout(t.indices, t.position, t.bounds, t.normal, t.tangent, null, t.uv, t.ao, new[] { 1, 2, 3 }, t.color,
            new[] { new Vector2(0.25f, 0), new Vector2(0, 0), new Vector2(0, 0) }, new[] { 7, 8, 600 });
        var decal = new RawMeshDataDecal(t.indices, t.position, t.bounds, t.normal, t.tangent, null, t.uv, new[] { 1, 2, 3 }, cutout.alphaUV, new[] { 7, 8, 300 }, new byte[] { 0, 0, 1 });
        var asset = MeshAsset.FromBytes(MeshAsset.ToBytes(MeshAsset.FromUnity("mesh_leaf", null, new[] { cutout }, new[] { decal }, null, null, null)));

        var packed = asset.ToGPUCompressed().cutout[0];

        // The texture ID comes from the cutout's own array and fills the low 11 bits, with the
        // alpha texture ID in the next 9.
        Assert.Equal(1u, packed.misc[0] & 0x7FF);
        Assert.Equal(7u, (packed.misc[0] >> 11) & 0x1FF);
        // Alpha UV (0.25, 0) packs as 0x3400, the half-precision 0.25, with a zero high half.
        Assert.Equal(0x3400u, packed.alphaUV[0]);
        // An alpha texture ID above 8 bits is clamped and leaves the colour and the decal flags alone.
        Assert.Equal(255u, (packed.misc[2] >> 11) & 0x1FF);
        // Vertex 2 is white, so all four 3-bit colour channels are 7 and the top 12 bits read
        // 0xFFF.
        Assert.Equal(0xFFFu, packed.misc[2] >> 20);
        var decalMisc = asset.ToGPUCompressed().decal[0].misc;
        // The decal's alpha texture ID 300 is clamped to 255 in an 8-bit field, and bit 19 carries
        // the decal flag, set for vertex 2 and clear for vertex 1.
        Assert.Equal(255u, (decalMisc[2] >> 11) & 0xFF);
        Assert.Equal(1u, decalMisc[2] >> 19);
        Assert.Equal(0u, decalMisc[1] >> 19);
        Assert.Equal(1f, asset.ToUnity().cutout[0].bounds.max.y);
    }

    [Fact]
    public void ToUnityBuildsAMeshInTheOpaqueLayout()
    {
        var asset = MeshAsset.FromUnity("mesh_rock", new[] { Triangle() }, null, null, null, null, null);

        var result = asset.ToUnity();

        var mesh = Assert.Single(result.opaque);
        // The mesh is named after the asset ID with _LOD0 appended.
        Assert.Equal("mesh_rock_LOD0", mesh.name);
        Assert.Equal(3, mesh.vertexCount);
        Assert.Equal(opaqueLayout, mesh.GetVertexAttributes());
        Assert.Equal(IndexFormat.UInt32, mesh.indexFormat);
        Assert.Equal(new[] { 0, 1, 2 }, mesh.GetIndices(0));
        Assert.Equal(MeshTopology.Triangles, mesh.GetSubMesh(0).topology);
        Assert.Equal(new Vector3(1, 1, 0), mesh.bounds.max);
        Assert.Null(result.opaqueBoneIDs);
        Assert.Null(result.vegetationOpaque);
        var vertices = mesh.GetVertexData<VertexDataOpaque>();
        Assert.Equal(1f, vertices[1].posX);
        // Normal and tangent components are stored as signed 16-bit values, so 1 becomes 32767 and
        // -1 becomes -32767.
        Assert.Equal(32767, vertices[0].normalZ);
        Assert.Equal(-32767, vertices[1].tangentW);
        // Green 128 reads back as 55, the same darkened value seen in the packed colour.
        Assert.Equal(55, vertices[0].color.g);
        Assert.Equal(0.5f, (float)vertices[0].uv0.x);
        Assert.Equal(5, vertices[0].uv1X_textureID);
    }

    [Fact]
    public void CompressedMatrixKeepsPositionAndRotation()
    {
        var rotations = new[]
        {
            Quaternion.identity,
            Quaternion.Euler(170, 0, 0),
            Quaternion.Euler(0, 160, 0),
            Quaternion.Euler(0, 0, -150),
            Quaternion.Euler(30, 60, 90),
        };
        foreach (var rotation in rotations)
        {
            var matrix = new MeshDataBlob.CompressedAnimationData.CompressedGPUMatrix();
            matrix.Set(new Vector3(12.5f, -3f, 60f), rotation);

            matrix.Get(out var position, out var readRotation);

            Assert.Equal(12.5f, position.x, 2);
            Assert.Equal(-3f, position.y, 2);
            Assert.Equal(50f, position.z, 2);
            // q and -q describe the same rotation, so the test checks an absolute dot product near
            // 1 rather than equal components.
            float dot = rotation.x * readRotation.x + rotation.y * readRotation.y + rotation.z * readRotation.z + rotation.w * readRotation.w;
            Assert.True(Math.Abs(dot) > 0.9999f, $"{rotation} came back as {readRotation}");
        }
    }

    [Fact]
    public void AnimationLookupsFindAnimationsByUid()
    {
        // The first constructor argument is the start index, the fourth the name and the fifth the
        // UID, as the lookups below read them.
        var animation = new MeshDataBlob.CompressedAnimationData
        {
            matricesPerSample = 2,
            animations = new[]
            {
                new MeshDataBlob.CompressedAnimationData.AnimationMeta(0, 0, 3, "walk", 41, 1f, 2f),
                new MeshDataBlob.CompressedAnimationData.AnimationMeta(6, 3, 2, "idle", 17, 0.5f, 0f),
            },
        };

        Assert.Equal(1, animation.GetAnimationIndexForUID(17));
        Assert.Equal("walk", animation.GetAnimationMetaByUID(41).name);
        Assert.Equal(6, animation.GetAnimationMetaByIndex(1).startIndex);
        // A UID that no animation has throws rather than returning an index.
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => animation.GetAnimationIndexForUID(5));
    }
}
