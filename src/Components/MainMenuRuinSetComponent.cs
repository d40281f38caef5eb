/*
 * Holds a list of camera transforms for a ruin set. The alias makes Transform the graph's type
 * rather than Unity's. The component is marked Serialize = false.
 */
using System;
using System.Collections.Generic;
using Graph.POIGraph.Data;
using UnityEngine;
using Transform = Graph.POIGraph.Data.Transform;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world:  "EZMiscWorld", order: 123, DontExposeToUnity = false, Serialize = false)]
    public struct MainMenuRuinSetComponent
    {
        [HideInInspector]
        public List<Transform> cameraLocations;
    }
}
