/*
 * Holds a single preview position for a path and is marked Serialize = false.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 111, DontExposeToUnity = true, Serialize = false)]
    public struct PathPreviewComponent
    {
        public Vector3 previewPosition;
    }
}
