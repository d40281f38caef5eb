/*
 * Stores particle effects attached to an entity as serializable transform records, alongside the
 * live MeshParticleEffect objects, which are excluded from serialization.
 */
using System;
using Generator;
using Renderer;
using UnityEngine;

namespace Components
{
    [Serializable]
    [EZComponent("EZEcsWorld", 35, DontExposeToUnity = true, Serialize = true)]
    [EZComponent("EZVegetationWorld", 35, DontExposeToUnity = true, Serialize = true)]
    [EZComponent("EZInterWorld", 35, DontExposeToUnity = true, Serialize = true)]
    [EZComponent("EZMiscWorld", 35, DontExposeToUnity = true, Serialize = true)]
    
    public struct EffectComponent
    {
        public struct EffectData
        {
            public Vector3 localPosition;
            public Quaternion localRotation;
            public Vector3 scale;
            public int effectDataID;

            /// <summary>
            /// Copies world position, rotation and lossy scale by default, or the local values when
            /// useLocalTransform is set. effectDataID is not filled here.
            /// </summary>
            public void FromMeshParticleEffect(MeshParticleEffect meshParticleEffect, bool useLocalTransform = false)
            {
                var trans = meshParticleEffect.transform;
                if (useLocalTransform)
                {
                    localPosition = trans.localPosition;
                    localRotation = trans.localRotation;
                    scale = trans.localScale;
                }
                else
                {
                    localPosition = trans.position;
                    localRotation = trans.rotation;
                    scale = trans.lossyScale;
                }
            }
        }

        public EffectData[] effects;

        /// <summary>
        /// Runtime scene objects marked NonSerialized, so only effects survives serialization.
        /// </summary>
        [HideInInspector, NonSerialized]
        public MeshParticleEffect[] effectGOs;
    }
}
