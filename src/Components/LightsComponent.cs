/*
 * Describes lights attached to an entity as serializable LightData records, alongside the
 * CustomLight scene objects, which are excluded from serialization. FromCustomLight fills one
 * record from a CustomLight.
 */
using System;
using Generator;
using Renderer;
using UnityEngine;

namespace Components
{
    [Serializable]
    [EZComponent("EZEcsWorld", 33, DontExposeToUnity = true)]
    [EZComponent("EZVegetationWorld", 33, DontExposeToUnity = true)]
    [EZComponent("EZInterWorld", 33, DontExposeToUnity = true)]
    [EZComponent("EZMiscWorld", 33, DontExposeToUnity = true)]
    public struct LightsComponent
    {
        [Serializable]
        public struct LightData
        {
            public CustomLight.LightType lightType;
            public Vector3 localPosition;
            public Vector3 localRotation;
            public Vector3 color;
            public float range;
            public float outerSpotAngle;
            public float innerSpotAngle;
            public uint lumen;

            public EffectData effectData;
            public struct EffectData
            {
                public enum Effect
                {
                    None,
                    PulsateRange
                }

                public Effect effect;

                public float changeRange;
                public float changeRangeSpeed;
            }

            /// <summary>
            /// Copies color, spot angles, light type, lumen and range, plus the world or local
            /// transform depending on useLocalTransform. effectData is left as it was.
            /// </summary>
            public void FromCustomLight(CustomLight customLight, bool useLocalTransform = false)
            {
                // Alpha is dropped; only the RGB channels are kept.
                color = new Vector3(customLight.color.r, customLight.color.g, customLight.color.b);
                innerSpotAngle = customLight.innerSpotAngle;
                outerSpotAngle = customLight.outerSpotAngle;
                lightType = customLight.lightType;
                var trans = customLight.transform;
                if (useLocalTransform)
                {
                    localPosition = trans.localPosition;
                    // Rotation is stored as Euler angles in degrees, not as a quaternion.
                    localRotation = trans.localEulerAngles;
                }
                else
                {
                    localPosition = trans.position;
                    localRotation = trans.eulerAngles;
                }

                lumen = customLight.lumen;
                range = customLight.range;
            }
        }

        [HideInInspector] public LightData[] lights;

        /// <summary>
        /// Runtime scene objects marked NonSerialized, so only lights survives serialization.
        /// </summary>
        [HideInInspector, NonSerialized] public CustomLight[] lightGOs;
    }
}
