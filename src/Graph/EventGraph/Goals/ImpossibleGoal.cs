/*
 * Plain Goal with no target or comparison, carrying only a loca hash for its display text.
 */
using System;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class ImpossibleGoal : Goal
    {
        [LocaHashSelection]
        [GraphDisplay(DisplayType.Text)]
        public int goalTextLocaHash;
    }
}
