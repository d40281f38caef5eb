/*
 * Event node listing NPC entities to add, each picked as a string ID. The single-string field is
 * marked Obsolete in favour of the list.
 */
using System.Collections.Generic;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class AddObjectEvent : POIEvent
    {
        /// <summary>
        /// Obsolete only makes the compiler warn at each use; Unity still serializes this public
        /// field, so values already saved stay in the asset.
        /// </summary>
        [System.Obsolete("Changed to list")]
        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Entity_NPC)]
        [GraphDisplay(DisplayType.Unspecified, Editability.None)]
        public string objectToAdd;

        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Entity_NPC)]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public List<string> objectsToAdd;
    }
}
