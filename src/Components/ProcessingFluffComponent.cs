/*
 * Carries per-entity state while a building fluff request is processed. It holds the request, an
 * entry point, a timer with its target, the mesh and animation settings for the way and the end,
 * the final facing, and a count of re-fluff attempts.
 */
using System;

using UnityEngine;

namespace Components
{    
    [Serializable]
    [Generator.EZComponent("EZEcsWorld", 112, DontExposeToUnity = true, Serialize = true, InitialPoolSize = 64)]
    public struct ProcessingFluffComponent
    {
        public FluffRequestComponent.BuildingFluffRequest request;
        public Vector3 entryPoint;
        public float timerTarget;
        public float timer;
        public int animationOnWay;
        public int meshOnWay;
        public int animationAtEnd;
        public int meshAtEnd;
        public bool loopAnimationAtEnd;
        public int followupAnimation;
        public float orientationAtEnd;
        public int refluffAttempts;
    }
}
