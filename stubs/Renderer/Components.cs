// Stand-in for the game's renderer (Renderer), which is not rebuilt: the light and particle-effect
// components that entity definitions read from a GameObject. They hold their settings; nothing is drawn.
using System;
using UnityEngine;

namespace Renderer
{
    public class CustomLight : MonoBehaviour
    {
        public enum LightType
        {
            Point,
            Spot,
        }

        public LightType lightType;
        public Color color = new Color(1f, 1f, 1f, 1f);
        public float range = 10f;
        public float innerSpotAngle;
        public float outerSpotAngle = 30f;
        public uint lumen = 800;
    }

    public class MeshParticleEffect : MonoBehaviour
    {
        /// <summary>
        /// The values handed to the effect shader.
        /// </summary>
        [Serializable]
        public struct ShaderData
        {
            public Vector4[] values;
        }

        /// <summary>
        /// The ids of the effect textures.
        /// </summary>
        [Serializable]
        public struct Textures
        {
            public int[] textureIDs;
        }

        public ShaderData shaderData;
        public Textures textures;
    }
}
