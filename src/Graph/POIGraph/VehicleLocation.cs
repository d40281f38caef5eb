/*
 * One candidate placement for the expedition vehicle, with explorer spawn points relative to it.
 * Both use Graph.POIGraph.Data.Transform, not UnityEngine.Transform. The vehicle handle visualizes
 * a Quaternion, while the spawn handles show positions only.
 */
using System.Collections.Generic;
using Graph.POIGraph.Data;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph
{
	[System.Serializable]
	[Node(categories = "Expeditions")]
	public class VehicleLocation : INode
	{
		[GraphTools.TransformHandle(GraphTools.GraphAttributeUtils.HandleTypeEnum.Both, GraphTools.GraphAttributeUtils.VisualizeTypeEnum.Quaternion), GraphDisplay(DisplayType.Unspecified, Editability.Unspecified, false)] [Tooltip("The transform of the expedition vehicle")]
		public Graph.POIGraph.Data.Transform transform;

		[GraphTools.TransformHandle(GraphTools.GraphAttributeUtils.HandleTypeEnum.Both, GraphTools.GraphAttributeUtils.VisualizeTypeEnum.Position), GraphDisplay(DisplayType.Unspecified, Editability.Unspecified, false)] [Tooltip("The spawn positions of the explorers in local space")]
		public List<Graph.POIGraph.Data.Transform> explorerSpawns;
	}
}
