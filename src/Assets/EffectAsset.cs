/*
 * Stores the shader data and textures of a mesh particle effect as an asset, and turns whole
 * assets into OdinSerializer binary and back. The ID constructor fills the embedded EffectData.
 * FromBytes reverses ToBytes for the same type, and Dispose adds nothing beyond the base cleanup.
 */
using Renderer;
using System;
using OdinSerializer;
using UnityEngine;

namespace Assets
{
    public class EffectAsset : Asset {
        public EffectData data;

        public EffectAsset() : base() { }

        public EffectAsset(string stringID, MeshParticleEffect.ShaderData shaderData, MeshParticleEffect.Textures textures) : base(stringID) {
            // Because data is a struct field, setting its members here writes straight into this
            // asset's own copy.
            data.shaderData = shaderData;
            data.textures = textures;
        }

        public static byte[] ToBytes(EffectAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }

        public static EffectAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<EffectAsset>(bytes, DataFormat.Binary);
        }

        public override void Dispose() {
            base.Dispose();
        }

        [Serializable]
        public struct EffectData {
            [TooltipAttribute("Data to be used with the effect shader")]
            public MeshParticleEffect.ShaderData shaderData;
            [TooltipAttribute("Effect textures")]
            public MeshParticleEffect.Textures textures;
        }
    }
}
