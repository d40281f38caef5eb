using System;
using Generator;
using Leopotam.EcsLite;

namespace Components
{
	/// <summary>
	/// Pairs with a timer: names the entity and the flag bits to give it when the timer ends.
	/// </summary>
	[Serializable]
	[EZComponent("EZEcsWorld", 7, InitialPoolSize = 16)]
	[EZComponent("EZVegetationWorld", 7, InitialPoolSize = 16)]
	[EZComponent("EZInterWorld", 7, InitialPoolSize = 16)]
	[EZComponent("EZMiscWorld", 7, InitialPoolSize = 4)]
	public struct TimerSetFlagAfterFinishComponent
	{
		/// <summary>
		/// The entity that receives the flag once the timer finished.
		/// </summary>
		public int actionEntity;

		/// <summary>
		/// The flag that is set after the timer finished.
		/// </summary>
		public ulong flagToSetAfterFinish;

		/// <summary>
		/// Sets the target entity and the flag to set after the timer finished.
		/// </summary>
		public void Init(int actionEntity, ulong flag)
		{
			this.actionEntity = actionEntity;
			flagToSetAfterFinish = flag;
		}
	}
}
