/*
 * POI event naming one technology by its ID, which is chosen from the Technology ID list in the
 * graph editor.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class TechnologyRewardEvent : POIEvent
    {
        [GraphDisplay(DisplayType.Path)]
        [StringID(StringIDAttribute.StringIDType.Technology)]
        public int technologyID;
    }
}
