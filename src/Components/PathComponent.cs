using System;
using System.Collections.Generic;
using Generator;
using Leopotam.EcsLite;
using Unity.Mathematics;
using Object = UnityEngine.Object;
using UnityEngine;

namespace Components
{
	/// <summary>
	/// Path data registered in four worlds under one shared index. nodes and snapToTerrain are
	/// parallel lists: entry i of each describes the same node.
	/// </summary>
	[Serializable]
	[EZComponent("EZEcsWorld", 13, DontExposeToUnity = true, Serialize = true)]
	[EZComponent("EZVegetationWorld", 13, DontExposeToUnity = true, Serialize = true, InitialPoolSize = 4)]
	[EZComponent("EZMiscWorld", 13, DontExposeToUnity = true, InitialPoolSize = 4)]
	[EZComponent("EZInterWorld", 13, DontExposeToUnity = true, Serialize = true)]
	public struct PathComponent
	{
		/// <summary>
		/// List of positions for the path, to be set at the end of the PathfinderSystem.
		/// </summary>
		[HideInInspector] public List<Vector3> nodes;
		/// <summary>
		/// List to know if each position snaps to the terrain.
		/// </summary>
		[HideInInspector] public List<bool> snapToTerrain;
		/// <summary>
		/// Length of the last calculated path, to remove duplicate nodes and extra nodes that were left behind because of faster calculations.
		/// </summary>
		[HideInInspector] public int lastEndPathLength;

		/// <summary>
		/// Adds a node to the path.
		/// </summary>
		/// <param name="position">the position of the new node</param>
		/// <param name="snapToTerrain">should the node react to the terrain?</param>
		public void AddNode(Vector3 position, bool snapToTerrain)
		{
			// Both lists must be non-null before this is called; the struct never allocates them
			// itself.
			nodes.Add(position);
			// Appending to both lists on every call keeps them the same length, so one index reads
			// a node and its snap flag together.
			this.snapToTerrain.Add(snapToTerrain);
		}

	}
}
