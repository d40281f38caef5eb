/*
 * Goal node carrying one boolean setting, checkNotActive, and no target or comparison.
 */
using System;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using Utils;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class IsTutorialActiveGoal : Goal
    {
        [GraphDisplay(DisplayType.Path)]
        public bool checkNotActive;
    }
}
