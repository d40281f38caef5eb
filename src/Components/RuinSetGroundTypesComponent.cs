/*
 * Keeps its own row-major byte grid of ground types copied from a ChangeGroundTypeComponent, so
 * later edits to the source leave it intact, and maps ruin cell coordinates to indices in that
 * grid.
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
	[EZComponent("EZVegetationWorld", 121, DontExposeToUnity = true, Serialize = true)]
	public struct RuinSetGroundTypesComponent
	{
		public Vector2Int size;
		public byte[] groundTypes;

		public float Width => size.x;
		public float Height => size.y;
		
		/// <summary>
		/// Copies the required data from the ChangeGroundTypeComponent, so copying the c array of the ChangeGroundTypeComponent does not modify the state here.
		/// </summary>
		public void InitFrom(ChangeGroundTypeComponent source)
		{
			int arraySize = source.Width * source.Height;
			
			size = new Vector2Int(source.Width, source.Height);
			
			groundTypes = new byte[arraySize];
			// Copies Width*Height bytes from detailMeshIDs; Array.Copy throws if the source array
			// is shorter than that.
			Array.Copy(source.detailMeshIDs, groundTypes, arraySize);
		}

		public int GetCellIndex(ref RuinVisual.Vector2Byte cell)
		{
			// Row-major index: with size.x = 4, cell (x=2, y=1) gives 1*4+2 = 6.
			return cell.y * size.x + cell.x;
		}
	}
}
