using System;
using Leopotam.EcsLite;
using Unity.Mathematics;
using UnityEngine;
using System.Runtime.CompilerServices;
using Object = UnityEngine.Object;
using Generator;

namespace Components
{
	/// <summary>
	/// Settlement workers: current and maximum count, allowed profession and upgrade targets.
	/// </summary>
	[Serializable]
	[EZComponent("EZEcsWorld", 123, InitialPoolSize = 16)]
	public struct WorkersComponent : IUpgradeableComponent
	{
		/// <summary>
		/// The amount of workers that are in this settlement.
		/// </summary>
		[HideInInspector]
		public int currentWorkerAmount;

		/// <summary>
		/// The amount of workers that can maximally be in the settlement (not taking into account what can be built).
		/// </summary>
		public int maxWorkerAmount;
		
		/// <summary>
		/// The target user id for the settler type of this building.
		/// </summary>
		[StringID(StringIDAttribute.StringIDType.Profession)]
		public int allowedProfession;
		
		/// <summary>
		/// The amount that is needed to activate/upgrade this building.
		/// </summary>
		[HideInInspector]
		public int targetAmount;
		
		/// <summary>
		/// The amount that is needed to activate/upgrade this building from special placement types.
		/// </summary>
		[HideInInspector]
		public int storedTarget;

		public void Init(int settlerType, int maxWorkerAmount)
		{
			currentWorkerAmount = 0;
			allowedProfession = settlerType;
			this.maxWorkerAmount = maxWorkerAmount;
		}

		public void Upgrade(object _from)
		{
			var w = (WorkersComponent) _from;
			// Only storedTarget carries over an upgrade; everything else keeps the new values.
			storedTarget = w.storedTarget;
		}
	}
}
