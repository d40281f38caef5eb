/*
 * Extension helpers for bit masks, array membership, ResourceAmount lists and a few numeric
 * checks. The bit helpers repeat the Bitmask operations for ulong fields (with uint masks) and for
 * int fields. They take the field by ref, so a change lands in the caller's variable. The
 * ResourceAmount helpers scan linearly by ResourceID. SameResourceTypesInSortedArray compares
 * position by position, so its answer only means "same IDs" for arrays ordered the way
 * IsSortedAscByResourceID checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Components;
using Data;

public static class Extensions {
    /// <summary>
    /// A linear scan that uses ConvertResourceRecipe.Equals; an empty array returns false.
    /// </summary>
    public static bool Contains(this ConvertResourceRecipe[] recipes, ConvertResourceRecipe recipe) {
        for (int i = 0, len = recipes.Length; i < len; ++i) {
            if (recipes[i].Equals(recipe))
                return true;
        }
        return false;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void SetBits(this ref ulong currentBitmask, uint setBitmask) {
        currentBitmask |= setBitmask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void UnsetBits(this ref ulong currentBitmask, uint bitmask) {
        // The cast comes before ~, so the inverted mask keeps its upper 32 bits set and the
        // field's upper half survives. For example, a mask of 1 becomes 0xFFFFFFFFFFFFFFFE.
        currentBitmask &= ~(ulong)bitmask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasBitsAll(this ulong currentBitmask, uint bitmask) {
        return (currentBitmask & bitmask) == bitmask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasBitsSome(this ulong currentBitmask, uint bitmask) {
        return (currentBitmask & bitmask) != 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void SetBits(this ref int currentBitmask, int setBitmask) {
        currentBitmask |= setBitmask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void UnsetBits(this ref int currentBitmask, int bitmask) {
        currentBitmask &= ~bitmask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasBitsAll(this int currentBitmask, int bitmask) {
        return (currentBitmask & bitmask) == bitmask;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasBitsSome(this int currentBitmask, int bitmask) {
        return (currentBitmask & bitmask) != 0;
    }

    /* Needed to not leak curry parameters */
    public static bool ContainsResource(this ResourceAmount[] resourceAmounts, int resourceID) {
        // Returns true at the first entry whose ResourceID matches; an empty array gives false.
        for (int i = 0, len = resourceAmounts.Length; i < len; ++i) {
            if (resourceAmounts[i].ResourceID == resourceID)
                return true;
        }
        return false;
    }

    public static bool RemoveLastElement<T>(this LinkedList<T> linkedList, T elem) {
        // Walks from the tail, so when the list holds duplicates only the last one is removed. For
        // example, A,B,A with elem A leaves A,B.
        for (LinkedListNode<T> node = linkedList.Last; node != null; node = node.Previous)
        {
            // Equals is called on the stored value, not on elem, so a null value stored in the
            // list throws NullReferenceException.
            if (node.Value.Equals(elem))
            {
                linkedList.Remove(node);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The comparison is strict, so a difference exactly equal to threshold fails. With the default
    /// 0.001, 1.0005 against 1.0 passes.
    /// </summary>
    public static bool Approximately(this float value, float target, float threshold = 0.001f) {
        return Math.Abs(value - target) < threshold;
    }

    public static bool IsSortedAscByResourceID(this ResourceAmount[] resourceAmounts) {
        // -1 means no ID has been seen yet, so the first entry is not compared. IDs must strictly
        // increase: 1,3 passes, 2,2 fails, and an empty or one-element array passes.
        int id = -1;
        for (int i = 0, len = resourceAmounts.Length; i < len; ++i)
        {
            int newid = resourceAmounts[i].ResourceID;
            if (id != -1 && newid <= id) {
                return false;
            }
            id = newid;
        }
        return true;
    }

    public static bool SameResourceTypesInSortedArray(this ResourceAmount[] resAmounts, ResourceAmount[] other) {
        // Amounts are ignored; only the IDs at matching positions count. Arrays of different
        // lengths return false before any comparison.
        int otherLength = other.Length;
        if (resAmounts.Length != otherLength)
            return false;
        for (int i = 0; i < otherLength; ++i) {
            if (other[i].ResourceID != resAmounts[i].ResourceID)
                return false;
        }
        return true;
    }

    public static bool ContainsOneResource(this ResourceAmount[] resourcesAmounts, int[] resources) {
        // True as soon as any ID from resources appears in resourcesAmounts. The worst case makes
        // resources.Length times resourcesAmounts.Length comparisons.
        for (int i = 0, len = resources.Length; i < len; ++i) {
            if (resourcesAmounts.ContainsResource(resources[i]))
                return true;
        }
        return false;
    }

    public static bool Contains(this object[] objectArray, object obj) {
        for (int i = 0, len = objectArray.Length; i < len; ++i) {
            if (objectArray[i].Equals(obj))
                return true;
        }
        return false;
    }

    public static bool Contains(this int[] intArray, int value) {
        for (int i = 0, len = intArray.Length; i < len; ++i) {
            if (intArray[i] == value)
                return true;
        }
        return false;
    }

    public static bool IsPowerOfTwo(this int x) {
        // x & (x - 1) clears the lowest set bit, leaving zero only when exactly one bit was set.
        // For example, 8 & 7 = 0 but 6 & 5 = 4. Zero is excluded on its own because 0 & -1 is also
        // 0.
        return (x != 0) && ((x & (x - 1)) == 0);
    }

    public static bool IsPowerOfTwo(this uint x) {
        return (x != 0) && ((x & (x - 1)) == 0);
    }

    [Conditional("DEBUG")]
    public static void AssertCheckCast<T>(this object obj) {
        // Calls are dropped unless DEBUG is defined at the call site. The cast throws
        // InvalidCastException when obj is not a T, and its result is thrown away.
        T t = (T) obj;
    }

    public static void ConvertArrayToTypeDictionary<T>(this Dictionary<Type, T> dict, T[] objects) {
        foreach (var obj in objects) {
            var type = obj.GetType();
            // Keys are the runtime type, so a later object of the same type overwrites an earlier
            // one. A null element throws at GetType.
            dict[type] = obj;
        }
    }

}
