/*
 * Event node that moves the explorer to a target transform or, when bidirectional is set, to
 * whichever of start and target lies furthest away. Both transforms are hidden from the node views
 * and edited through Simple transform handles drawn with the Explorer visualization.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class MoveExplorerEvent : POIEvent
    {
        [Tooltip("Whether or not to move the explorer to the location furthest away instead of always moving the explorer to the target location")]
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public bool bidirectional;

        /// <summary>
        /// The type is written out in full because a plain Transform would bind to
        /// UnityEngine.Transform through the using directive.
        /// </summary>
        [Tooltip("The start location to move the explorer to if it's the location that is furthest away. Only relevant when using bidirectional.")]
        [GraphDisplay(DisplayType.Hide, Editability.None, false)]
        [TransformHandle(GraphAttributeUtils.HandleTypeEnum.Simple, GraphAttributeUtils.VisualizeTypeEnum.Explorer)]
        public Graph.POIGraph.Data.Transform start;

        [Tooltip("The target location to move the explorer to")]
        [GraphDisplay(DisplayType.Hide, Editability.None, false)]
        [TransformHandle(GraphAttributeUtils.HandleTypeEnum.Simple, GraphAttributeUtils.VisualizeTypeEnum.Explorer)]
        public Graph.POIGraph.Data.Transform target;
    }
}
