/*
 * Tracks a building's fluff work: its pending request IDs, the settlers assigned to it, those
 * currently on site, and a cap on assigned settlers. The static helpers take the component by ref
 * and keep each list free of duplicates. Adds ignore an ID already present, and removes ignore an
 * absent one. The lists are not created here, so they must be allocated before any helper is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Generator;
using UnityEngine;

namespace Components
{
    [Serializable]
    [EZComponent("EZEcsWorld", 114, InitialPoolSize = 95, Serialize = true)]
    public struct FluffRequestComponent
    {
        public struct BuildingFluffRequest
        {
            public int requestID;
            public int requestingEntity;
            public Vector3 targetPosition;
            public int targetEntity;
            public FluffRequestType fluffRequestType;
            public int maxRefluffAmount;
            public int data0;
        }

        public enum FluffRequestType
        {
            Default,
            Construction,
            HarvestCell
        }

        /// <summary>
        /// Stored as ints, so a lookup must cast FluffRequestType to int first.
        /// </summary>
        public static HashSet<int> fluffRequestType_useFluffPath = new HashSet<int>() {(int)FluffRequestType.Default, (int)FluffRequestType.Construction};

        /// <summary>
        /// HarvestCell is in this set and not in the path set above, so the two sets split the
        /// three request types between them.
        /// </summary>
        public static HashSet<int> fluffRequestType_moveBackToRequester = new HashSet<int>()
            {(int) FluffRequestType.HarvestCell};

        [HideInInspector] public List<int> pendingRequests;
        [HideInInspector] public List<int> settlers;
        [HideInInspector] public List<int> settlersOnSite;
        [HideInInspector] public int minSettlersOnSite;

        [Tooltip("Maximum amount of settlers that can fluff here")]
        public int maxSettlers;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddOnSiteSettler(ref FluffRequestComponent fluffRequest, int entity)
        {
            if (!fluffRequest.settlersOnSite.Contains(entity))
            {
                fluffRequest.settlersOnSite.Add(entity);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void RemoveOnSiteSettler(ref FluffRequestComponent fluffRequest, int entity)
        {
            // IndexOf plus RemoveAt removes the single entry that the add helpers allow.
            int idx = fluffRequest.settlersOnSite.IndexOf(entity);
            if (idx >= 0)
            {
                fluffRequest.settlersOnSite.RemoveAt(idx);
            }
        }

        public static void AddSettler(ref FluffRequestComponent fluffRequest, int entity)
        {
            if (!fluffRequest.settlers.Contains(entity))
            {
                fluffRequest.settlers.Add(entity);
            }
        }

        public static void RemoveSettler(ref FluffRequestComponent fluffRequest, int entity)
        {
            int idx = fluffRequest.settlers.IndexOf(entity);
            if (idx >= 0)
            {
                fluffRequest.settlers.RemoveAt(idx);
            }
        }

        public static void AddPendingRequest(ref FluffRequestComponent fluffRequest, int requestID)
        {
            if (!fluffRequest.pendingRequests.Contains(requestID))
            {
                fluffRequest.pendingRequests.Add(requestID);
            }
        }

        public static void RemovePendingRequest(ref FluffRequestComponent fluffRequest, int requestID)
        {
            int idx = fluffRequest.pendingRequests.IndexOf(requestID);
            if (idx >= 0)
            {
                fluffRequest.pendingRequests.RemoveAt(idx);
            }
        }
    }
}
