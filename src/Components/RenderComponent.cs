/*
 * Links an entity to its rendering through an instance id, meshes, bounds and an optional
 * GameObject and renderers. It is declared for four worlds with Serialize = false in each.
 */
#region

using System;
using JetBrains.Annotations;
using UnityEngine;

#endregion

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 1, DontExposeToUnity = true, Serialize = false)]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 1, DontExposeToUnity = true, InitialPoolSize = 4, Serialize = false)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 1, DontExposeToUnity = true, Serialize = false)]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 1, DontExposeToUnity = true, Serialize = false)]
    public struct RenderComponent
    {
        public uint renderInstanceID;
        /// <summary>
        /// CanBeNull marks these references as possibly null, so check each of them before use.
        /// </summary>
        [CanBeNull] public Mesh[] mesh;
        public Bounds bounds;
        [CanBeNull] public GameObject _gameObject;
        [CanBeNull] public UnityEngine.Renderer[] _renderers;
    }
}
