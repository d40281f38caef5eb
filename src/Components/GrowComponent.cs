/*
 * Tracks a growing entity's progress toward full growth with an authored start value and duration,
 * plus a hidden running timer.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 124, Serialize = true)]
    public struct GrowComponent
    {
        [Tooltip("The initial grow value of the growing entity. Once the grow value reaches 1, the entity is fully grown.")]
        [Range(0.01f, 0.99f)]
        public float initialGrowValue;
        [Tooltip("Time in seconds until the entity is fully grown. Final growTime = growTime - (initialGrowValue * growTime)")]
        public float growTime;

        [HideInInspector]
        public float currentGrowTime;
    }
}
