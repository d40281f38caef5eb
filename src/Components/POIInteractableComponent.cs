/*
 * Holds an interactable's string id, whether it can be clicked, and a list of offset positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 121, DontExposeToUnity = true, Serialize = true)]
    public struct POIInteractableComponent
    {
        /// <summary>
        /// FormerlySerializedAs makes data saved under the old name interactionId load into this
        /// field.
        /// </summary>
        [FormerlySerializedAs("interactionId")] public string interactableID;
        public bool isClickable;
        public List<Vector3> interactionOffsets;
    }
}
