/*
 * Holds a trigger area with its bounds, the int entities currently inside it, and the POI's
 * position and rotation.
 */
using System;
using System.Collections.Generic;
using Graph.POIGraph.Trigger;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZInterWorld", order: 114, DontExposeToUnity = true, Serialize = true)]
    public struct POITriggerAreaComponent
    {
        public TriggerArea triggerArea;
        public Bounds bounds;
        public List<int> entitiesWithin;
        public Vector3 poiLocation;
        public Quaternion poiRotation;
    }
}
