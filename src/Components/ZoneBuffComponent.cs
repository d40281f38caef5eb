using System;
using System.Collections.Generic;
using Generator;
using Leopotam.EcsLite;
using Object = UnityEngine.Object;
using Components;
using OdinSerializer;
using UnityEngine;

namespace Components
{
	/// <summary>
	/// Zone health, radiation and happiness modifiers, plus buffs that start only once triggered.
	/// </summary>
	[Serializable]
	[EZComponent("EZEcsWorld", 93, Serialize = true, DontExposeToUnity = false)]
	[EZComponent("EZVegetationWorld", 127, Serialize = true, DontExposeToUnity = false)]
	public struct ZoneBuffComponent
	{
		/// <summary>
		/// The current health buff (currently only for debugging purposes and not taken into account).
		/// Setting a high value here will NOT influence the zones health ticking rate. Only set this to true for debugging purposes.
		/// </summary>
		[OdinSerialize]
		[HideInInspector]
		private float currentHealth;

		/// <summary>
		/// The current radiation buff (currently only for debugging purposes and not taken into account).
		/// Setting a high value here will NOT influence the zones radiation ticking rate. Only set this to true for debugging purposes.
		/// </summary>
		[HideInInspector]
		[OdinSerialize]
		private float currentRadiation;
		
		/// <summary>
		/// The current happiness buff (currently only for debugging purposes and not taken into account).
		/// Setting a high value here will NOT influence the zones happiness ticking rate. Only set this to true for debugging purposes.
		/// </summary>
		[HideInInspector]
		[OdinSerialize]
		private float currentHappiness;

		/// <summary>
		/// The default buff values of this entity.
		/// </summary>
		[Tooltip("The default buff values of this entity.")]
		public Buff baseValues;

		/// <summary>
		/// Defines whether the default buff is global (adds or reduces from the total zone values) or local (only for this entity).
		/// </summary>
		[Tooltip("Defines whether the default buff is global (adds or reduces from the total zone values) or local (only for this entity).")]
		public bool globalBuff;

		/// <summary>
		/// Buffs that need a trigger before they are activated.
		/// Triggers are activated by a BuffTriggerComponent from a nearby entity
		/// </summary>
		[Tooltip("Buffs that need a trigger before they are activated. Triggers are activated by a BuffTriggerComponent from a nearby entity")]
		public TriggerableBuff[] triggerableBuffs;

		/// <summary>
		/// Stores currently active buffs (IDs and number of triggers).
		/// </summary>
		[HideInInspector]
		public Dictionary<int, int> activeTriggerableBuffs;

		/// <summary>
		/// The current values are serialized but, per their own comments, not used for ticking.
		/// </summary>
		public float CurrentHealth  // debug
		{
			get => currentHealth;
		    set => currentHealth = value;
		}

		public float CurrentRadiation
		{
		    get => currentRadiation;
		    set => currentRadiation = value;
		}

		public float CurrentHappiness
		{
		    get => currentHappiness;
		    set => currentHappiness = value;
		}

		/// <summary>
		/// Per-minute changes to the zone values; a negative number lowers the value.
		/// </summary>
		[Serializable]
		public struct Buff
		{
			/// <summary>
			/// Amount of zone health to add/remove per minute.
			/// Positive value = add. Negative value = remove
			/// If the building produces resources, then the buff is only applied, while the building is working.
			/// </summary>
			[Tooltip("Amount of zone health to add/remove per minute. Positive value = add. Negative value = remove." +
			         " If the building produces resources, then the buff is only applied, while the building is working.")]
			public float health;

			/// <summary>
			/// Amount of zone radiation to add/remove per minute.
			/// Positive value = add. Negative value = remove
			/// If the building produces resources, then the buff is only applied, while the building is working.
			/// </summary>
			[Tooltip("Amount of zone radiation to add/remove per minute. Positive value = add. Negative value = remove." +
			         " If the building produces resources, then the buff is only applied, while the building is working.")]
			public float radiation;
			
			/// <summary>
			/// Amount of zone happiness to add/remove per minute.
			/// Positive value = add. Negative value = remove
			/// If the building produces resources, then the buff is only applied, while the building is working.
			/// </summary>
			[Tooltip("Amount of zone happiness to add/remove per minute. Positive value = add. Negative value = remove." +
			         " If the building produces resources, then the buff is only applied, while the building is working.")]
			public float happiness;
		}

		/// <summary>
		/// A buff that takes effect only while its trigger ID is active.
		/// </summary>
		[Serializable]
		public struct TriggerableBuff
		{
			/// <summary>
			/// The needed buff trigger to activate this buff
			/// </summary>
			[Tooltip("The needed buff trigger to activate this buff"), StringID(StringIDAttribute.StringIDType.BuffTrigger)]
			public int buffTriggerID;
			
			public Buff buff;
		}
	}
}
