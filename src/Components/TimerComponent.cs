using System;
using Leopotam.EcsLite;
using Unity.Mathematics;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Runtime.CompilerServices;
using OdinSerializer;
using Generator;
using Components;

namespace Components
{
	[Serializable]
	[EZComponent("EZEcsWorld", 4, InitialPoolSize = 16, DontExposeToUnity = true)]
	[EZComponent("EZInterWorld", 4, InitialPoolSize = 16, DontExposeToUnity = true)]
	[EZComponent("EZVegetationWorld", 4, InitialPoolSize = 16, DontExposeToUnity = true)]
	[EZComponent("EZMiscWorld", 4, DontExposeToUnity = true, InitialPoolSize = 4)]
	public struct TimerComponent
	{
		/// <summary>
		/// If this flag is set, the timer is reset to its original value once it reached 0
		/// </summary>
		public const uint TIMERFLAG_REPEATABLE = 1 << 0;

		/// <summary>
		/// If this flag is set, the entity will be given the <see cref="TagDestroyEntity"/> after the timer reached its end
		/// </summary>
		public const uint TIMERFLAG_MARK_ENTITY_FOR_DESTRUCTION_AFTER_FINISH = 1 << 1;

		/// <summary>
		/// If this flag is set, the timer will not decrease its time left anymore once it reached 0
		/// </summary>
		public const uint TIMERFLAG_PAUSE_ON_FINISH = 1 << 2;

		/// <summary>
		/// Time left in seconds until it reaches 0.
		/// </summary>
		[OdinSerialize]
		private float timeLeft;

		/// <summary>
		/// Initial time in seconds.
		/// (Setting this without changing timeLeft does not make sense)
		/// </summary>
		[OdinSerialize]
		private float initialTime;

		/// <summary>
		/// Flags:
		/// <br/><see cref="TIMERFLAG_REPEATABLE"/>: the timer is reset to its original value once it reached 0.
		/// <br/><see cref="TIMERFLAG_MARK_ENTITY_FOR_DESTRUCTION_AFTER_FINISH"/>: the entity will be given the <see cref="TagDestroyEntity"/> after the timer reached its end.
		/// <br/><see cref="TIMERFLAG_PAUSE_ON_FINISH"/>: the timer will not decrease its time left anymore once it reached 0.
		/// </summary>
		public Bitmask timerFlags;

		/// <summary>
		/// Describes the amount of time this timer was "overshot" from target. (So if the timer ends at t = -1, the ExtraTime = 1).
		/// </summary>
		[OdinSerialize]
		private float lastExtraTime;

		public float TimeLeft => timeLeft;
		public float InitialTime => initialTime;
		/// <summary>
		/// Fraction already elapsed: initial 10 and 4 left gives 1 - 4/10 = 0.6. An initial time of
		/// zero divides by zero, which Stop leaves behind.
		/// </summary>
		public float Progress => 1f - timeLeft / initialTime;
		public void UpdateExtraTime()
		{
			// Only meaningful once timeLeft has gone below zero: a timeLeft of -0.25 stores an
			// overshoot of 0.25.
			lastExtraTime = -TimeLeft;
		}

		public void ResetExtraTime()
		{
			lastExtraTime = 0;
		}
		public float LastExtraTime => lastExtraTime;
		/// <summary>
		/// Each flag is a single bit, so HasBitsAll with one constant tests just that bit.
		/// </summary>
		public bool IsRepeatable => timerFlags.HasBitsAll(TIMERFLAG_REPEATABLE);
		public bool IsPauseOnFinish => timerFlags.HasBitsAll(TIMERFLAG_PAUSE_ON_FINISH);
		public bool IsMarkedForDestructionAfterFinish => timerFlags.HasBitsAll(TIMERFLAG_MARK_ENTITY_FOR_DESTRUCTION_AFTER_FINISH);

		/// <summary>
		/// Initializes the timer and sets the time left and initial time to the timeLeft.
		/// </summary>
		/// <param name="timeLeft">the time left (in seconds) until it reaches 0. This will be the new initial time as well.</param>
		/// <param name="repeat">should the timer repeat if it reaches its end?</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void Init(float timeLeft, bool repeat = false)
		{
			// Passing the same value twice makes the timer start full, so Progress starts at 0.
			Init(timeLeft, timeLeft, repeat);
		}

		/// <summary>
		/// Initializes the timer and sets the time left and its initial time.
		/// </summary>
		/// <param name="initialTime">the inital/max time in seconds</param>
		/// <param name="timeLeft">the time left in seconds until it reaches 0</param>
		/// <param name="repeat">should the timer repeat if it reaches its end?</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void Init(float initialTime, float timeLeft, bool repeat = false)
		{
			this.timeLeft = timeLeft;
			this.initialTime = initialTime;
			// Repeat is always rewritten here, so a timer reused after Init never keeps an older
			// repeat bit; the other two flags are left as they were.
			SetRepeatable(repeat);
			// Clears overshoot from a previous run so it cannot carry into the new one.
			lastExtraTime = 0;
		}

		/// <summary>
		/// Stops this timer.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void Stop()
		{
			// Zeroes both times but keeps lastExtraTime and the pause and destroy flags; only
			// repeat is cleared.
			timeLeft = 0;
			initialTime = 0;
			SetRepeatable(false);
		}

		/// <summary>
		/// (Un)Sets the <see cref="TIMERFLAG_REPEATABLE"/> flag.
		/// If the flat is set, the timer is reset to its original value once it reached 0.
		/// </summary>
		/// <param name="repeatable"></param>
		public void SetRepeatable(bool repeatable)
		{
			if (repeatable) timerFlags.SetBits(TIMERFLAG_REPEATABLE);
			else timerFlags.UnsetBits(TIMERFLAG_REPEATABLE);
		}

		/// <summary>
		/// (Un)Sets the <see cref="TIMERFLAG_PAUSE_ON_FINISH"/> flag.
		/// If the flag is set, the timer will not decrease its time left anymore once it reached 0.
		/// </summary>
		/// <param name="pauseOnFinish"></param>
		public void SetPauseOnFinish(bool pauseOnFinish)
		{
			if (pauseOnFinish) timerFlags.SetBits(TIMERFLAG_PAUSE_ON_FINISH);
			else timerFlags.UnsetBits(TIMERFLAG_PAUSE_ON_FINISH);
		}

		/// <summary>
		/// (Un)Sets the <see cref="TIMERFLAG_MARK_ENTITY_FOR_DESTRUCTION_AFTER_FINISH"/> flag.
		/// If the flag is set, the entity will be given the <see cref="TagDestroyEntity"/> after the timer reached its end.
		/// </summary>
		/// <param name="markEntityForDestruction"></param>
		public void SetMarkEntityForDestructionAfterFinish(bool markEntityForDestruction)
		{
			if (markEntityForDestruction) timerFlags.SetBits(TIMERFLAG_MARK_ENTITY_FOR_DESTRUCTION_AFTER_FINISH);
			else timerFlags.UnsetBits(TIMERFLAG_MARK_ENTITY_FOR_DESTRUCTION_AFTER_FINISH);
		}

		/// <summary>
		/// Resets this timer with a new starting time.
		/// </summary>
		/// <param name="timeAlreadyWaited">Time that was already waited. 
		/// (E.g. starting the timer with 10 seconds to wait and passing 3 would result in a timeLeft of 7)</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void RestartTimer(float timeAlreadyWaited = 0)
		{
			// Clamped at zero: initial 10 and 12 already waited gives 0, not -2.
			timeLeft = MathF.Max(0, initialTime - timeAlreadyWaited);
		}

		/// <summary>
		/// Decrease the time left by the amount provided. Should not need to be called externally.
		/// </summary>
		/// <param name="dt"></param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void DecreaseTimer(float dt)
		{
			// No clamp here, so timeLeft can go negative; that overshoot is what UpdateExtraTime
			// records.
			timeLeft -= dt;
		}
		
		/// <summary>
		/// Inverts the time of this timer, so the timer is similar to an alarm clock / stopwatch. (elapsed time).
		/// </summary>
		public void InvertTime()
		{
			// Turns remaining into elapsed: initial 10 with 4 left becomes 6. Calling it twice
			// restores the original value.
			timeLeft = initialTime - timeLeft;
		}
		
		/// <summary>
		/// This should only be used to set the initial time by the timer system to avoid weird states
		/// </summary>
		/// <param name="initialTime"></param>
		public void _SetInitialTime(float initialTime)
		{
			this.initialTime = initialTime;
		}
	}
}
