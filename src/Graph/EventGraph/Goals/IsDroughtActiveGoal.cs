/*
 * Goal node with no settings of its own, so its type alone identifies the condition.
 */
using System;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using Utils;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class IsDroughtActiveGoal : Goal
    {
    }
}
