/*
 * Wraps one other goal through a port and overrides ShowInUI to return false, so it reports itself
 * as not shown in the UI.
 */
using System;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]

    [Node(categories = "Events")]
    public class HiddenGoal : Goal
    {
        [Port]
        [SerializeReference]
        [Tooltip("The goal to negate")]
        public Goal goal;

        public override bool ShowInUI => false;
    }
}
