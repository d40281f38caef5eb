/*
 * Keeps a 64-bit set of change flags on an entity. MarkAsChanged ORs bits in and IsChanged tests
 * them; the nested Changed class names the bits in use.
 */
using Generator;

namespace Components
{
	[System.Serializable]
	[EZComponent("EZEcsWorld", 26, DontExposeToUnity = true, Serialize = true)]
	[EZComponent("EZVegetationWorld", 26, DontExposeToUnity = true, Serialize = true)]
	[EZComponent("EZInterWorld", 26, DontExposeToUnity = true, Serialize = true)]
	[EZComponent("EZMiscWorld", 26, DontExposeToUnity = true, Serialize = true)]
	public struct ChangedComponent
	{
		public ulong _mask;

		public void MarkAsChanged(ulong value)
		{
			this._mask |= value;
		}

		/// <summary>
		/// True only if every bit in value is set: with only 4 marked,
		/// IsChanged(RECALCULATE_PROXIMITY_BOTH) is false, and IsChanged(0) is always true.
		/// </summary>
		public bool IsChanged(ulong value)
		{
			return (this._mask & value) == value;
		}

		public class Changed
		{
			public const ulong CELL_PRODUCTION_COMPONENT = 1UL;
			public const ulong HIGHLIGHTING_COMPONENT = 2UL;
			public const ulong RECALCULATE_PROXIMITY_FOR_ENTITY = 4UL;
			public const ulong RECALCULATE_PROXIMITY_FOR_AREA = 8UL;
			public const ulong UNIT_PRODUCTION_FINISHED = 16UL;
			public const ulong RECALCULATE_PROXIMITY_BOTH = RECALCULATE_PROXIMITY_FOR_ENTITY | RECALCULATE_PROXIMITY_FOR_AREA;
		}
	}
}
