/*
 * Converts Unity textures and sprites to and from serializable assets. TextureAsset is the
 * building block: FromUnity captures a Texture2D's size, format, mip flag and raw bytes, and
 * ToUnity rebuilds a new Texture2D from them. The composite assets hold one or more TextureAssets
 * built from the same stringID. Except for SpriteAsset, they return their rebuilt textures
 * together in a UnityResult struct. Every class serializes itself whole with OdinSerializer's
 * Binary format, so FromBytes must get bytes written by the ToBytes of the same type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OdinSerializer;
using Unity.Mathematics;
using UnityEngine;

namespace Assets {
    /// <summary>
    /// Keeps enough of a Texture2D to recreate it: the raw bytes, plus the width, height, format,
    /// mip flag and color space that the Texture2D constructor needs to lay those bytes out again.
    /// </summary>
    public class TextureAsset : Asset {
        /// <summary>
        /// Raw pixel bytes in the stored format. Their length must match what width, height, format
        /// and useMipMaps imply for LoadRawTextureData to fill the rebuilt texture.
        /// </summary>
        public byte[] rawData;
        public int width;
        public int height;
        public TextureFormat format;
        public bool useMipMaps;
        public bool isLinear;
        /// <summary>
        /// Used by the static FromUnity overload, which creates the empty asset and fills every
        /// field afterwards.
        /// </summary>
        public TextureAsset() { }
        /// <summary>
        /// After the base constructor, FromUnity sets the id again through the SetID override below
        /// and copies the texture's data.
        /// </summary>
        public TextureAsset(string stringID, Texture2D texture, bool isLinear) : base(stringID) {
            FromUnity(stringID, texture, isLinear, this);
        }

        /// <summary>
        /// Keeps the string and parses it as an integer into id, e.g. "13" gives 13. Texture ids
        /// are therefore numeric strings.
        /// </summary>
        public override void SetID(string stringID) {
            this.stringID = stringID;
            if (!int.TryParse(this.stringID, out id)) {
                new Exception(stringID + " is not a valid stringID for a texture! Use a numeric id (0, 1, 2, 13, 42, etc.)!");
            }
        }

        /// <summary>
        /// Builds a new Texture2D on every call, and nothing here destroys it. Each call therefore
        /// yields a separate Unity object that the caller owns.
        /// </summary>
        public Texture2D ToUnity() {
            Texture2D unityTex = new Texture2D(width, height, format, useMipMaps, isLinear);
            // LoadRawTextureData fills the texture from the stored bytes according to format and
            // mip setting. Apply then uploads them to the GPU, so the data is visible for
            // rendering.
            unityTex.LoadRawTextureData(rawData);
            // Naming it after stringID gives the rebuilt texture its source's name in the
            // SpriteAsset path, where stringID is the source texture's name.
            unityTex.name = stringID;
            unityTex.Apply();
            return unityTex;
        }

        /// <summary>
        /// Creates an empty asset and fills it with the four-argument FromUnity. The composite
        /// assets build each of their channels through this overload.
        /// </summary>
        public static TextureAsset FromUnity(string stringID, Texture2D texture, bool isLinear) {
            TextureAsset asset = new TextureAsset();
            FromUnity(stringID, texture, isLinear, asset);
            return asset;
        }
        /// <summary>
        /// Fills an existing asset and is shared by the constructor and the overload above.
        /// isLinear comes from the caller and is not read from the texture.
        /// </summary>
        public static void FromUnity(string stringID, Texture2D texture, bool isLinear, TextureAsset asset) {
            asset.SetID(stringID);
            asset.format = texture.format;
            asset.width = texture.width;
            asset.height = texture.height;
            asset.rawData = texture.GetRawTextureData();
            // A texture with a single mip level counts as having none. For example, a 256x256
            // texture with a full chain reports 9 levels and sets useMipMaps to true.
            asset.useMipMaps = texture.mipmapCount > 1;
            asset.isLinear = isLinear;
        }
        /// <summary>
        /// Serializes the whole asset, rawData included, so the output grows with the texture's
        /// byte size.
        /// </summary>
        public static byte[] ToBytes(TextureAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }
        public static TextureAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<TextureAsset>(bytes, DataFormat.Binary);
        }

        /// <summary>
        /// Runs the base cleanup and then drops the reference to rawData, so the byte array can be
        /// collected even while the asset object stays reachable.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            rawData = null;
        }
    }

    /// <summary>
    /// Bundles three channel-packed textures under one id; the tooltips give each texture's channel
    /// layout.
    /// </summary>
    public class GenericTextureAsset : Asset {
        [Tooltip("RGB: Albedo + Specular Color")]
        public TextureAsset tex0;
        [Tooltip("RG: Normals,\r\nB: Smoothness,\r\nA: Metallic")]
        public TextureAsset tex1;
        [Tooltip("R: Ambient Occlusion + Emissive,\r\nG: ColorMask,\r\nB: n/a\r\nA: n/a")]
        public TextureAsset tex2;

        /// <summary>
        /// The base constructor receives stringID, then FromUnity parses it again and converts all
        /// three source textures.
        /// </summary>
        public GenericTextureAsset(string stringID, Texture2D texture0, bool isLinear0, Texture2D texture1, bool isLinear1, Texture2D texture2, bool isLinear2) : base(stringID) {
            FromUnity(stringID, texture0, isLinear0, texture1, isLinear1, texture2, isLinear2, this);
        }

        /// <summary>
        /// Same numeric parse as TextureAsset.SetID. The composite and each child texture take
        /// their ids from the same string.
        /// </summary>
        public override void SetID(string stringID) {
            this.stringID = stringID;
            if (!int.TryParse(this.stringID, out id)) {
                new Exception(stringID + " is not a valid stringID for a texture! Use a numeric id (0, 1, 2, 13, 42, etc.)!");
            }
        }

        /// <summary>
        /// All three TextureAssets get the composite's stringID, so they share one id, and each
        /// keeps its own isLinear flag.
        /// </summary>
        public static void FromUnity(string stringID, Texture2D texture0, bool isLinear0, Texture2D texture1, bool isLinear1, Texture2D texture2, bool isLinear2, GenericTextureAsset asset) {
            asset.SetID(stringID);
            asset.tex0 = TextureAsset.FromUnity(stringID, texture0, isLinear0);
            asset.tex1 = TextureAsset.FromUnity(stringID, texture1, isLinear1);
            asset.tex2 = TextureAsset.FromUnity(stringID, texture2, isLinear2);
        }

        /// <summary>
        /// Holds the rebuilt textures. It has no Dispose, so the Texture2D objects in it are left
        /// to the caller.
        /// </summary>
        public struct UnityResult {
            [Tooltip("RGB: Albedo + Specular Color")]
            public Texture2D tex0;
            [Tooltip("RG: Normals,\r\nB: Smoothness,\r\nA: Metallic")]
            public Texture2D tex1;
            [Tooltip("R: Ambient Occlusion + Emissive,\r\nG: ColorMask,\r\nB: n/a\r\nA: n/a")]
            public Texture2D tex2;
        }

        public UnityResult ToUnity() {
            return ToUnity(this);
        }
        /// <summary>
        /// Each slot's ToUnity makes a new Texture2D, so two calls give six distinct textures. All
        /// three slots must be set.
        /// </summary>
        public static UnityResult ToUnity(GenericTextureAsset asset) {
            UnityResult result = new UnityResult {
                tex0 = asset.tex0.ToUnity(),
                tex1 = asset.tex1.ToUnity(),
                tex2 = asset.tex2.ToUnity()
            };
            return result;
        }

        /// <summary>
        /// The three nested TextureAssets are serialized inside this one, so a single byte array
        /// carries all their raw data.
        /// </summary>
        public static byte[] ToBytes(GenericTextureAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }
        public static GenericTextureAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<GenericTextureAsset>(bytes, DataFormat.Binary);
        }

        /// <summary>
        /// Disposes its own state first, then each child texture in order; all three slots must be
        /// set for this to complete.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            tex0.Dispose();
            tex1.Dispose();
            tex2.Dispose();
        }
    }

    /// <summary>
    /// Single-texture variant holding an alpha mask in its red channel. It follows the same
    /// FromUnity, ToUnity and Dispose flow as GenericTextureAsset.
    /// </summary>
    public class GenericAlphaTextureAsset : Asset {
        [Tooltip("R: Alpha")]
        public TextureAsset tex0;

        public GenericAlphaTextureAsset(string stringID, Texture2D texture0, bool isLinear0) : base(stringID) {
            FromUnity(stringID, texture0, isLinear0, this);
        }

        /// <summary>
        /// Same numeric id parse as the other texture assets, applied to the composite itself.
        /// </summary>
        public override void SetID(string stringID) {
            this.stringID = stringID;
            if (!int.TryParse(this.stringID, out id)) {
                new Exception(stringID + " is not a valid stringID for a texture! Use a numeric id (0, 1, 2, 13, 42, etc.)!");
            }
        }

        /// <summary>
        /// tex0 is built with the composite's stringID, so both carry the same numeric id.
        /// </summary>
        public static void FromUnity(string stringID, Texture2D texture0, bool isLinear0, GenericAlphaTextureAsset asset) {
            asset.SetID(stringID);
            asset.tex0 = TextureAsset.FromUnity(stringID, texture0, isLinear0);
        }

        public struct UnityResult {
            [Tooltip("R: Alpha")]
            public Texture2D tex0;
        }

        public UnityResult ToUnity() {
            return ToUnity(this);
        }
        /// <summary>
        /// Returns a new Texture2D each call; this UnityResult has no Dispose, so destroying it is
        /// up to the caller.
        /// </summary>
        public static UnityResult ToUnity(GenericAlphaTextureAsset asset) {
            UnityResult result = new UnityResult {
                tex0 = asset.tex0.ToUnity()
            };
            return result;
        }

        public static byte[] ToBytes(GenericAlphaTextureAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }
        public static GenericAlphaTextureAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<GenericAlphaTextureAsset>(bytes, DataFormat.Binary);
        }

        /// <summary>
        /// Needs tex0 to be set, since it disposes the child after the base cleanup.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            tex0.Dispose();
        }
    }

    /// <summary>
    /// Single texture that FromUnity always stores as linear, whatever the source texture used.
    /// </summary>
    public class EffectTextureAsset : Asset {
        public TextureAsset tex0;

        public EffectTextureAsset(string stringID, Texture2D texture0) : base(stringID) {
            FromUnity(stringID, texture0, this);
        }

        /// <summary>
        /// Same numeric id parse as the other texture assets.
        /// </summary>
        public override void SetID(string stringID) {
            this.stringID = stringID;
            if (!int.TryParse(this.stringID, out id)) {
                new Exception(stringID + " is not a valid stringID for a texture! Use a numeric id (0, 1, 2, 13, 42, etc.)!");
            }
        }

        /// <summary>
        /// isLinear is fixed to true here, so the rebuilt texture is sampled without sRGB
        /// conversion and its values are read back as stored.
        /// </summary>
        public static void FromUnity(string stringID, Texture2D texture0, EffectTextureAsset asset) {
            asset.SetID(stringID);
            asset.tex0 = TextureAsset.FromUnity(stringID, texture0, true);
        }
        public struct UnityResult {
            public Texture2D tex0;
        }

        public UnityResult ToUnity() {
            return ToUnity(this);
        }
        /// <summary>
        /// Each call creates a new Texture2D; the caller keeps ownership of it.
        /// </summary>
        public static UnityResult ToUnity(EffectTextureAsset asset) {
            UnityResult result = new UnityResult {
                tex0 = asset.tex0.ToUnity()
            };
            return result;
        }

        public static byte[] ToBytes(EffectTextureAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }
        public static EffectTextureAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<EffectTextureAsset>(bytes, DataFormat.Binary);
        }

        /// <summary>
        /// Releases the child texture's raw bytes after the base cleanup; tex0 must be set.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            tex0.Dispose();
        }
    }

    /// <summary>
    /// Two-texture asset: tex0 carries color with a mask in alpha, and tex1 carries normals and
    /// further masks, as the tooltips lay out.
    /// </summary>
    public class LeavesTextureAsset : Asset {
        [Tooltip("RGB: Albedo, A: Flower-/Fruitmask")]
        public TextureAsset tex0;
        [Tooltip("RG: Normals,\r\nB: Decaymask,\r\nA: Branches")]
        public TextureAsset tex1;

        public LeavesTextureAsset(string stringID, Texture2D texture0, bool isLinear0, Texture2D texture1, bool isLinear1) : base(stringID) {
            FromUnity(stringID, texture0, isLinear0, texture1, isLinear1, this);
        }

        /// <summary>
        /// Same numeric id parse as the other texture assets.
        /// </summary>
        public override void SetID(string stringID) {
            this.stringID = stringID;
            if (!int.TryParse(this.stringID, out id)) {
                new Exception(stringID + " is not a valid stringID for a texture! Use a numeric id (0, 1, 2, 13, 42, etc.)!");
            }
        }

        /// <summary>
        /// Both children get the composite's stringID, and each keeps its own color-space flag, so
        /// a color map and a normal map can differ.
        /// </summary>
        public static void FromUnity(string stringID, Texture2D texture0, bool isLinear0, Texture2D texture1, bool isLinear1, LeavesTextureAsset asset) {
            asset.SetID(stringID);
            asset.tex0 = TextureAsset.FromUnity(stringID, texture0, isLinear0);
            asset.tex1 = TextureAsset.FromUnity(stringID, texture1, isLinear1);
        }

        public struct UnityResult {
            [Tooltip("RGB: Albedo, A: Flower-/Fruitmask")]
            public Texture2D tex0;
            [Tooltip("RG: Normals,\r\nB: Decaymask,\r\nA: Branches")]
            public Texture2D tex1;
        }

        public UnityResult ToUnity() {
            return ToUnity(this);
        }
        /// <summary>
        /// Builds two new Texture2D objects per call, which the caller owns.
        /// </summary>
        public static UnityResult ToUnity(LeavesTextureAsset asset) {
            UnityResult result = new UnityResult {
                tex0 = asset.tex0.ToUnity(),
                tex1 = asset.tex1.ToUnity()
            };
            return result;
        }

        public static byte[] ToBytes(LeavesTextureAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }
        public static LeavesTextureAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<LeavesTextureAsset>(bytes, DataFormat.Binary);
        }

        /// <summary>
        /// Disposes both children after the base cleanup; both must be set.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            tex0.Dispose();
            tex1.Dispose();
        }
    }

    /// <summary>
    /// Two-texture asset whose alpha channels and tex1's blue channel are marked n/a in the
    /// tooltips.
    /// </summary>
    public class OpaqueVegetationTextureAsset : Asset {
        [Tooltip("RGB: Albedo, A: n/a")]
        public TextureAsset tex0;
        [Tooltip("RG: Normals,\r\nB: n/a,\r\nA: n/a")]
        public TextureAsset tex1;

        public OpaqueVegetationTextureAsset(string stringID, Texture2D texture0, bool isLinear0, Texture2D texture1, bool isLinear1) : base(stringID) {
            FromUnity(stringID, texture0, isLinear0, texture1, isLinear1, this);
        }

        /// <summary>
        /// Same numeric id parse as the other texture assets.
        /// </summary>
        public override void SetID(string stringID) {
            this.stringID = stringID;
            if (!int.TryParse(this.stringID, out id)) {
                new Exception(stringID + " is not a valid stringID for a texture! Use a numeric id (0, 1, 2, 13, 42, etc.)!");
            }
        }

        /// <summary>
        /// Same two-step capture as LeavesTextureAsset, with one isLinear flag per texture.
        /// </summary>
        public static void FromUnity(string stringID, Texture2D texture0, bool isLinear0, Texture2D texture1, bool isLinear1, OpaqueVegetationTextureAsset asset) {
            asset.SetID(stringID);
            asset.tex0 = TextureAsset.FromUnity(stringID, texture0, isLinear0);
            asset.tex1 = TextureAsset.FromUnity(stringID, texture1, isLinear1);
        }

        public struct UnityResult {
            [Tooltip("RGB: Albedo, A: n/a")]
            public Texture2D tex0;
            [Tooltip("RG: Normals,\r\nB: n/a,\r\nA: n/a")]
            public Texture2D tex1;
        }

        public UnityResult ToUnity() {
            return ToUnity(this);
        }
        /// <summary>
        /// Each call produces two new Texture2D objects for the caller to manage.
        /// </summary>
        public static UnityResult ToUnity(OpaqueVegetationTextureAsset asset) {
            UnityResult result = new UnityResult {
                tex0 = asset.tex0.ToUnity(),
                tex1 = asset.tex1.ToUnity()
            };
            return result;
        }

        public static byte[] ToBytes(OpaqueVegetationTextureAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }
        public static OpaqueVegetationTextureAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<OpaqueVegetationTextureAsset>(bytes, DataFormat.Binary);
        }

        /// <summary>
        /// Disposes both children after the base cleanup; both must be set.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            tex0.Dispose();
            tex1.Dispose();
        }
    }

    /// <summary>
    /// Terrain material packed into two textures, with occlusion in tex0's alpha and several
    /// properties sharing tex1's alpha.
    /// </summary>
    public class TerrainTextureAsset : Asset {
        [Tooltip("RGB: Albedo + Specular Color,\r\nA: Ambient Occlusion")]
        public TextureAsset tex0;
        [Tooltip("RG: Normals,\r\nB: Smoothness,\r\nA: Metallic + Alphaclip + Emission")]
        public TextureAsset tex1;

        public TerrainTextureAsset(string stringID, Texture2D texture0, bool isLinear0, Texture2D texture1, bool isLinear1) : base(stringID) {
            FromUnity(stringID, texture0, isLinear0, texture1, isLinear1, this);
        }

        /// <summary>
        /// Same numeric id parse as the other texture assets.
        /// </summary>
        public override void SetID(string stringID) {
            this.stringID = stringID;
            if (!int.TryParse(this.stringID, out id)) {
                new Exception(stringID + " is not a valid stringID for a texture! Use a numeric id (0, 1, 2, 13, 42, etc.)!");
            }
        }

        /// <summary>
        /// Both children share the terrain asset's numeric id and keep their own color-space flags.
        /// </summary>
        public static void FromUnity(string stringID, Texture2D texture0, bool isLinear0, Texture2D texture1, bool isLinear1, TerrainTextureAsset asset) {
            asset.SetID(stringID);
            asset.tex0 = TextureAsset.FromUnity(stringID, texture0, isLinear0);
            asset.tex1 = TextureAsset.FromUnity(stringID, texture1, isLinear1);
        }

        public struct UnityResult {
            [Tooltip("RGB: Albedo + Specular Color,\r\nA: Ambient Occlusion")]
            public Texture2D tex0;
            [Tooltip("RG: Normals,\r\nB: Smoothness,\r\nA: Metallic")]
            public Texture2D tex1;
        }

        public UnityResult ToUnity() {
            return ToUnity(this);
        }
        /// <summary>
        /// Creates two new Texture2D objects per call, owned by the caller.
        /// </summary>
        public static UnityResult ToUnity(TerrainTextureAsset asset) {
            UnityResult result = new UnityResult {
                tex0 = asset.tex0.ToUnity(),
                tex1 = asset.tex1.ToUnity()
            };
            return result;
        }

        public static byte[] ToBytes(TerrainTextureAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }
        public static TerrainTextureAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<TerrainTextureAsset>(bytes, DataFormat.Binary);
        }

        /// <summary>
        /// Disposes both children after the base cleanup; both must be set.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            tex0.Dispose();
            tex1.Dispose();
        }
    }

    /// <summary>
    /// Stores one zone as four data textures plus MetaData. It keeps the base SetID, while its
    /// child TextureAssets still parse stringID as an integer.
    /// </summary>
    public class ZoneAsset : Asset {
        [Tooltip("R: Height")]
        public TextureAsset height;
        [Tooltip("RG: Normals,\r\nB: Ambient Occlusion,\r\nA: n/a")]
        public TextureAsset data0;
        [Tooltip("R: Plateau Mask\r\nG: Wetness\r\nB: Lakes\r\nA: Roughness")]
        public TextureAsset data1;
        [Tooltip("R: Scrap\r\nG: Trees\r\nB: Soil-Type (0 = default, 64 = contaminated, 128 = barren, 192 = swamp)\r\nA: n/a")]
        public TextureAsset data2;
        public MetaData metaData;

        public ZoneAsset(string stringID, MetaData metaData, Texture2D height, Texture2D data0, Texture2D data1, Texture2D data2) : base(stringID) {
            FromUnity(stringID, metaData, height, data0, data1, data2, this);
        }

        /// <summary>
        /// All four textures are stored as linear, so their heights and masks are read back without
        /// sRGB conversion. For example, the soil-type steps of 64 in data2's blue channel keep
        /// their values.
        /// </summary>
        public static void FromUnity(string stringID, MetaData metaData, Texture2D height, Texture2D data0, Texture2D data1, Texture2D data2, ZoneAsset asset) {
            asset.SetID(stringID);
            asset.metaData = metaData;
            asset.height = TextureAsset.FromUnity(stringID, height, true);
            asset.data0 = TextureAsset.FromUnity(stringID, data0, true);
            asset.data1 = TextureAsset.FromUnity(stringID, data1, true);
            asset.data2 = TextureAsset.FromUnity(stringID, data2, true);
        }

        public struct UnityResult {
            [Tooltip("R: Height")]
            public Texture2D height;
            [Tooltip("RG: Normals,\r\nB: Ambient Occlusion,\r\nA: ")]
            public Texture2D data0;
            [Tooltip("R: Plateau Mask\r\nG: Wetness\r\nB: Lakes\r\nA: Roughness")]
            public Texture2D data1;
            [Tooltip("R: Scrap\r\nG: Trees\r\nB: Soil-Type (0 = default, 64 = contaminated, 128 = barren, 192 = swamp)\r\nA: n/a")]
            public Texture2D data2;
            public MetaData metaData;

            /// <summary>
            /// Unlike the other UnityResults, this one can destroy its four textures through
            /// Object.Destroy, which Unity carries out at the end of the current frame rather than
            /// immediately. metaData is a struct and needs no cleanup.
            /// </summary>
            public void Dispose() {
                GameObject.Destroy(height);
                GameObject.Destroy(data0);
                GameObject.Destroy(data1);
                GameObject.Destroy(data2);
            }
        }

        public UnityResult ToUnity() {
            return ToUnity(this);
        }
        /// <summary>
        /// metaData is copied by value, but its arrays are references, so the result and the asset
        /// share the same outline and slot arrays.
        /// </summary>
        public static UnityResult ToUnity(ZoneAsset asset) {
            UnityResult result = new UnityResult {
                metaData = asset.metaData,
                height = asset.height.ToUnity(),
                data0 = asset.data0.ToUnity(),
                data1 = asset.data1.ToUnity(),
                data2 = asset.data2.ToUnity()
            };
            return result;
        }

        public static byte[] ToBytes(ZoneAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }
        /// <summary>
        /// Restores the textures and the whole MetaData struct, including its nested arrays.
        /// </summary>
        public static ZoneAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<ZoneAsset>(bytes, DataFormat.Binary);
        }

        /// <summary>
        /// Disposes the four data textures after the base cleanup. Texture2D objects from ToUnity
        /// are separate and are freed through UnityResult.Dispose.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            height.Dispose();
            data0.Dispose();
            data1.Dispose();
            data2.Dispose();
        }

        /// <summary>
        /// Marked Serializable so Unity's serializer can store it inline. As a struct, every
        /// assignment copies its fields but shares its arrays.
        /// </summary>
        [Serializable]
        public struct MetaData {
            [Serializable]
            public struct ResourceSlot {
                [Tooltip("Position of the resource slot")]
                public Vector2 position;
                [Tooltip("Geographical location of this slot. Important to determine which resources can be spawned here. i.e. metal-, iodine- coal-mines are located on mountain slots, sulfur-'mines' are located on flatland slots, etc.")]
                public ResourceSlotType slotType;
                [Tooltip("The resource to quarry from this slot")]
                [HideInInspector]
                public int resourceID;
                /// <summary>
                /// Unity serializes enums by their integer value, so these explicit numbers are
                /// what stored slots hold. Undefined = 0 is the value of a default-initialized
                /// slot.
                /// </summary>
                public enum ResourceSlotType {
                    Undefined = 0,
                    Mountain = 1,
                    Flatland = 2,
                    Lake = 3,
                }
            }

            [Serializable]
            public struct RuinSet {
                [Tooltip("Position of the ruin set")]
                public Vector2 position;
                [Tooltip("Size of the ruin set")]
                public SharedData.Data.RuinSets.IngameRuinSet.RuinSetSize size;
            }

            [Serializable]
            public struct SoilArea {
                [Tooltip("List of vertices describing the outline of this soil area. Coordinates are in the zone's uv space.")]
                public Vector2[] area;
                [Tooltip("Center of all the area's vertices.")]
                public Vector2 position;
                [Tooltip("Percentage in [0..1] of the total zone area this soil area occupies.")]
                public float amount;
            }

            [Tooltip("The size of the zone")]
            public Data.ZoneSize zoneSize;

            [Tooltip("List of vertices describing the zone's outline. Coordinates are in zone's uv space.")]
            public Vector2[] zoneOutline;

            [Tooltip("Percentage in [0..1] of water on this zone with respect to total zone area (outline).")]
            public float waterAmount;
            [Tooltip("List of vertices describing the outlines for every water surface on the zone. Coordinates are in zone's uv space.")]
            public Vector2[][] waterOutlines;

            [Tooltip("Percentage in [0..1] of scrap on this zone with respect to total zone area (outline).")]
            public float scrapAmount;
            [Tooltip("List of vertices describing the outlines for every scrap area on the zone. Coordinates are in zone's uv space.")]
            public Vector2[][] scrapOutlines;

            [Tooltip("Percentage in [0..1] of trees on this zone with respect to total zone area (outline).")]
            public float treeAmount;
            [Tooltip("List of vertices describing the outlines for every tree area on the zone. Coordinates are in zone's uv space.")]
            public Vector2[][] treeOutlines;

            public SoilArea[] soilAreas;

            public ResourceSlot[] resourceSlots;

            public RuinSet[] ruinSets;

            public SharedData.Data.RuinSets.IngameRuinSet.RoadAnchor[] roadAnchors;

            public bool deprecated;
            public const string DEPRECATED_STRING = "_depr";
        }
    }

    /// <summary>
    /// Stores a sprite as its rect and pivot in pixels plus a TextureAsset of its whole source
    /// texture, and rebuilds a new Sprite over a new texture.
    /// </summary>
    public class SpriteAsset : Asset {
        public Rect rect;
        public Vector2 pivot;
        public TextureAsset texture;
        public SpriteAsset() { }
        public SpriteAsset(string stringID, Sprite sprite) : base(stringID) {
            FromUnity(stringID, sprite, this);
        }
        public static SpriteAsset FromUnity(string stringID, Sprite sprite) {
            SpriteAsset asset = new SpriteAsset();
            FromUnity(stringID, sprite, asset);
            return asset;
        }
        /// <summary>
        /// The whole source texture is copied, not just the rect, so sprites sharing one texture
        /// each store their own copy. The texture's name becomes its stringID and goes through the
        /// numeric parse, while the sprite's own stringID goes to the SpriteAsset. The texture is
        /// stored as non-linear.
        /// </summary>
        public static void FromUnity(string stringID, Sprite sprite, SpriteAsset asset) {
            asset.SetID(stringID);
            asset.rect = sprite.rect;
            asset.pivot = sprite.pivot;
            asset.texture = new TextureAsset(sprite.texture.name, sprite.texture, false);
        }

        /// <summary>
        /// The nested TextureAsset is serialized inside the sprite, so one byte array holds the
        /// pixels, rect and pivot.
        /// </summary>
        public static byte[] ToBytes(SpriteAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }
        public static SpriteAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<SpriteAsset>(bytes, DataFormat.Binary);
        }

        public Sprite ToUnity() {
            return ToUnity(this);
        }

        /// <summary>
        /// Builds a fresh Texture2D and Sprite on each call. For example, a 64x32 rect with pixel
        /// pivot (32, 16) gives the normalized pivot (0.5, 0.5).
        /// </summary>
        public static Sprite ToUnity(SpriteAsset asset) {
            // Sprite.Create reads the pivot as normalized while sprite.pivot is given in pixels, so
            // the stored pivot is divided by the rect's size.
            Sprite sprite = Sprite.Create(asset.texture.ToUnity(), asset.rect, new Vector2(asset.pivot.x / asset.rect.width, asset.pivot.y / asset.rect.height));
            // The sprite takes the asset's stringID, while its texture keeps the source texture's
            // name set by TextureAsset.ToUnity.
            sprite.name = asset.stringID;
            return sprite;
        }

        /// <summary>
        /// Also disposes the nested TextureAsset, dropping its raw bytes; texture must be set.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            texture.Dispose();
        }
    }

}
