using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Service;
using Generator;

namespace Components
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit)]
    [EZComponent("EZEcsWorld", 2, InitialPoolSize = 16, DontExposeToUnity = true, Serialize = false)]
    [EZComponent("EZVegetationWorld", 2, InitialPoolSize = 16, DontExposeToUnity = true, Serialize = false)]
    [EZComponent("EZInterWorld", 2, InitialPoolSize = 16, DontExposeToUnity = true, Serialize = false)]
    [EZComponent("EZMiscWorld", 2, DontExposeToUnity = true, InitialPoolSize = 4, Serialize = false)]
    public partial struct DirtyComponent
    {
        /// <summary>
        /// Only the upper bits from the fifth bit on take part in tag checks, matching the data
        /// watch tag mask.
        /// </summary>
        [FieldOffset(0)] public ulong tags; // Only the first 4 bits are important here (bc of the datawatcher remove)
        /// <summary>
        /// c1 and c2 overlap this fixed buffer at offsets 8 and 16, giving named access to the two
        /// component masks.
        /// </summary>
        [FieldOffset(8)] [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public unsafe fixed ulong componentsBitMask[2];

#pragma warning disable 0169, 0649
        [FieldOffset(8)] public ulong c1;
        [FieldOffset(16)] public ulong c2;
#pragma warning restore 0169, 0649


        /// <summary>
        /// Takes the component index and bit as one tuple and forwards to the two-argument
        /// overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsComponentDirty((int component, ulong componentBit) bitmaskInfo)
        {
            var (component, componentBit) = bitmaskInfo;

            return IsComponentDirty(component, componentBit);
        }

        /// <summary>
        /// True when the bit is set in the component mask with the given index (0 is c1, 1 is c2).
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public unsafe bool IsComponentDirty(int component, ulong componentBit)
        {
            return (componentsBitMask[component] & componentBit) != 0;
        }
    }
}
