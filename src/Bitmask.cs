/*
 * Holds 64 flags in one ulong: SetBits ORs bits in, UnsetBits clears them, HasBitsAll needs every
 * requested bit and HasBitsSome needs at least one. Because this is a struct, a call on a copy
 * leaves the original unchanged.
 */
using System.Runtime.CompilerServices;

public struct Bitmask {
    public ulong currentBitmask;

    public void Clear() {
        this.currentBitmask = 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SetBits(ulong setBitmask) {
        currentBitmask |= setBitmask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void UnsetBits(ulong bitmask) {
        currentBitmask &= ~bitmask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool HasBitsAll(ulong bitmask) {
        return (currentBitmask & bitmask) == bitmask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool HasBitsSome(ulong bitmask) {
        return (currentBitmask & bitmask) != 0;
    }
}
