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
	/// Movement settings registered in four worlds; here the speed and turn fields are exposed to
	/// Unity, unlike PathComponent.
	/// </summary>
	[Serializable]
	[EZComponent("EZVegetationWorld", 14, DontExposeToUnity = false, Serialize = true, InitialPoolSize = 4)]
	[EZComponent("EZEcsWorld", 14, DontExposeToUnity = false, Serialize = true)]
	[EZComponent("EZMiscWorld", 14, DontExposeToUnity = false, InitialPoolSize = 4)]
	[EZComponent("EZInterWorld", 14, DontExposeToUnity = false, Serialize = true)]
	public struct PathfinderComponent
	{
		/// <summary>
		/// The index of the current node in the path that is being processed.
		/// </summary>
		[HideInInspector] public int currentNodeIndex;
		/// <summary>
		/// The current node that is being processed.
		/// (By default this node holds the position from which to calculate the path, so it can be called navigation start node)
		/// </summary>
		[HideInInspector] public Vector3 currentNode;
		/// <summary>
		/// The current forward direction of the entity.
		/// </summary>
		[HideInInspector] public Vector3 currentDirection;
		/// <summary>
		/// Should this entity snap to the terrain?
		/// Set when calculating the path in <see cref="PathfinderSystem"/>.
		/// (If so dynamic obstacles (vehicles/settlers) are not taken in to consideration, because there might be a bridge above)
		/// </summary>
		[HideInInspector] public bool snapToTerrain;

		/// <summary>
		/// Movement speed in meters per second.
		/// </summary>
		[Tooltip("Movement speed in meters per second. (If you only have kilometers per hour, you can convert it to m/s by dividing km/h by 3.6. Example: 5 km/h / 3.6 = 1.38 m/s)")]
		public float speed;
		/// <summary>
		/// Turn speed in angle per second.
		/// i.e. a value of 180 means half a turn in one second. 360 means one full turn per second.
		/// </summary>
		[Tooltip("Turn speed in angle per second. i.e. a value of 180 means half a turn in one second. 360 means one full turn per second.")]
		public float turnSpeed;
		/// <summary>
		/// If set, the entity will only rotate on the xz plane. This results in the entity always 'standing'.
		/// If not set, the entity will react to the navmesh normal and will rotate according to it.
		/// i.e.
		/// it makes sense to set this for settlers so they always 'stand'.
		/// For vehicles, it is probably better to not set this, so they can react to the terrain normals.
		/// </summary>
		[Tooltip("If set, the entity will only rotate on the xz plane. This results in the entity always 'standing'. If not set," +
		         " the entity will react to the navmesh normal and will rotate according to it. i.e." +
		         "it makes sense to set this for settlers so they always 'stand'." +
		         "For vehicles, it is probably better to not set this, so they can react to the terrain normals.")]
		public bool rotate2DOnly;

		/// <summary>
		/// List of possible ground types that the pathfinder can calculate for settlers in connected zones.
		/// </summary>
		public static readonly HashSet<int> ValidZoneGroundTypes = new()
		{
			/* Forest */ 3, /* Forest Next */ 9, /* Grass */ 0, /* InnerPath */ 5, /* Path */ 6, /* Sand */ 4
		};

		/// <summary>
		/// List of possible ground types that the pathfinder can calculate for settlers in inter areas (between settlements).
		/// </summary>
		public static readonly HashSet<int> ValidInterAreaGroundTypes = new()
		{
			/* road */ 22, /* roadSharp */ 27, /* roadWide */ 25, /* terrainTrack */ 21
		};

		/// <summary>
		/// List of possible ground types that the pathfinder can calculate for vehicles inside connected zones.
		/// </summary>
		public static readonly HashSet<int> ValidZoneStreetGroundTypes = new()
		{
			/* Path */ 6
		};
	}
}
