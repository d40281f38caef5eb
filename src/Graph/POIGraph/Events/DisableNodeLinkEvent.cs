/*
 * Event node that names either one NodeLink or a whole NodeLink group to disable, with the
 * disableGroup flag choosing between them.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class DisableNodeLinkEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("The NodeLink to disable")]
        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.NodeLink)]
        public string nodeLinkToDisable;

        /// <summary>
        /// Both nodeLinkToDisable and nodeLinkGroup are serialized whatever this flag holds; per
        /// the tooltip, setting it targets the group rather than the single link.
        /// </summary>
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("If true, the complete NodeLink group will be disabled")]
        public bool disableGroup;

        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("The NodeLink group to disable")]
        public string nodeLinkGroup;
    }
}
