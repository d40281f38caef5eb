/*
 * Marks a ruin-set entity with the grid cells it covers, stored as byte coordinates, and registers
 * it for serialization in the vegetation and inter worlds.
 */
using System;
using System.Runtime.CompilerServices;
using Components;
using Data;
using Generator;
using Leopotam.EcsLite;
using SharedData.Data.RuinSets;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;
using float2 = Unity.Mathematics.float2;
using float3 = Unity.Mathematics.float3;
using float4 = Unity.Mathematics.float4;
using int2 = Unity.Mathematics.int2;
using int3 = Unity.Mathematics.int3;
using int4 = Unity.Mathematics.int4;
using quaternion = Unity.Mathematics.quaternion;

namespace Components
{
	[Serializable]
	[EZComponent("EZVegetationWorld", 126, DontExposeToUnity = true, Serialize = true)]
	[EZComponent("EZInterWorld", 113, DontExposeToUnity = true, Serialize = true)]
	public struct RuinSetEntityComponent
	{
		/// <summary>
		/// Per-cell record pairing the cell's ground type with an entity count; byte fields limit
		/// each value to 0–255.
		/// </summary>
		public class RuinSetCellData
		{
			public byte originalGroundType;
			public byte entityCount;
		}

		/// <summary>
		/// Unity's FormerlySerializedAs lets data saved under the field name worldCells still load
		/// into this field.
		/// </summary>
		[FormerlySerializedAs("worldCells")]
		public RuinVisual.Vector2Byte[] localCells;
	}
}
