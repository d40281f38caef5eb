/*
 * Event node listing NPC entities to remove. The single-string objectToRemove is Obsolete and
 * replaced by the list.
 */
using GraphTools;
using NewGraph;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class RemoveObjectEvent : POIEvent
    {
        /// <summary>
        /// Obsolete only adds compiler warnings; Unity still serializes this public field, so
        /// values in existing assets remain readable.
        /// </summary>
        [System.Obsolete("Changed to list")]
        [GraphDisplay(DisplayType.Unspecified, Editability.None)]
        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Entity_NPC)]
        public string objectToRemove;

        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Entity_NPC)]
        public List<string> objectsToRemove;
    }
}
