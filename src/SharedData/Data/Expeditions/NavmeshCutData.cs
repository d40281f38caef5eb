/*
 * Plain data structs for interactables in pathfinding and sound: a pair of sound IDs, a snapshot
 * of a NavmeshCut's shape settings, and a serializable node link with a start, a relative end, an
 * enabled flag and a group ID.
 */
using System;
using Pathfinding;
using UnityEngine;


namespace SharedData.Data.Expeditions
{
    public struct InteractableSoundData
    {
        public int loopable;
        public int oneShot;


        public InteractableSoundData(int loopable, int oneShot)
        {
            this.loopable = loopable;
            this.oneShot = oneShot;
        }
    }

    public struct NavmeshCutData
    {
        public Vector2 rectangleSize;
        public bool useRotationAndScale;
        public float height;
        public Vector3 center;
        public Vector3 parentScale;

        /// <summary>
        /// Copies the values once at construction, so later changes to the NavmeshCut do not show
        /// here; parentScale takes the localScale of the cut's own transform.
        /// </summary>
        public NavmeshCutData(NavmeshCut navmeshCut)
        {
            rectangleSize = navmeshCut.rectangleSize;
            useRotationAndScale = navmeshCut.useRotationAndScale;
            height = navmeshCut.height;
            center = navmeshCut.center;
            parentScale = navmeshCut.transform.localScale;
        }
    }

    [Serializable]
    public struct NodeLinkData
    {
        public Vector3 start;
        public Vector3 relativeEnd;

        public bool enabled;

        public string groupId;

        public NodeLinkData(Vector3 start, Vector3 relativeEnd, bool enabled, string groupId)
        {
            this.start = start;
            this.relativeEnd = relativeEnd;
            this.enabled = enabled;
            this.groupId = groupId;
        }
    }
}
