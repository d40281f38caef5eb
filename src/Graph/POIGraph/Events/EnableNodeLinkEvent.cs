/*
 * Event node naming a single NodeLink to enable, by string ID from the NodeLink selector; unlike
 * the disable node, it has no group option.
 */
using NewGraph;
using GraphTools;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class EnableNodeLinkEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.NodeLink)]
        [Tooltip("The NodeLink to enable")]
        public string nodeLinkToEnable;
    }
}
