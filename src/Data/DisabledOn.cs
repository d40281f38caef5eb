/*
 * Bit flags: Drought is 1 and __internal is 65536, so both together are 65537.
 */
using System;

namespace Data
{
    [Serializable]
    [Flags]
    public enum DisabledOn
    {
        Never = 0,
        Drought = 1 << 0,
        __internal = 1 << 16,
    }
}
