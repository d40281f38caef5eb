/*
 * Holds one other goal through a graph port. Unlike HiddenGoal, it keeps the default ShowInUI
 * value of true.
 */
using System;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class NegateGoal : Goal
    {
        [Port]
        [Tooltip("The goal to negate")]
        [SerializeReference]
        public Goal goal;
    }
}
