/*
 * Adds value-based and reference-based removal and lookup to the inherited index-based growable
 * array of unmanaged structs. The ByEqual methods scan the first count slots of data with Equals
 * and act on the first match only. The ref overloads turn a reference into an element of data into
 * its index by pointer arithmetic, then pass that index to the base removal methods.
 */
using System;
using System.Collections.Generic;

public class GrowableStructArray<T> : GrowableStructArrayIndexOnly<T> where T : unmanaged, IEqualityComparer<T>, IEquatable<T>
{
    public GrowableStructArray(int initialCapacity) : base(initialCapacity)
    {
    }

    #region Remove

    // remove by equal value
    public bool RemoveByEqual(T removeData)
    {
        for (int i = 0, count = this.count; i < count; i++)
        {
            if (data[i].Equals(removeData))
            {
                RemoveFast(i);
                return true;
            }
        }

        return false;
    }

    // contain by equal value
    public bool ContainsByEqual(T checkData)
    {
        for (int i = 0, count = this.count; i < count; i++)
        {
            if (data[i].Equals(checkData))
            {
                return true;
            }
        }

        return false;
    }

    // remove by data reference
    public bool RemoveFast(ref T removeData)
    {
        int index = GetIndex(ref removeData);
        return base.RemoveFast(index);
    }

    public unsafe int GetIndex(ref T element) {
        fixed (T* firstPtr = &data[0]) {
            fixed (T* elementPtr = &element) {
                // The index is the byte distance from data[0] divided by the struct size: for an
                // 8-byte T and a ref to data[3], the offset is 24, and 24 / 8 gives 3. The ref
                // must therefore point into data.
                var byteOffset = (uint)elementPtr - (uint)firstPtr;
                var size = sizeof(T);
                return (int)(byteOffset / (uint)size);
            }
        }
    }

    public bool RemoveOrdered(ref T removeData)
    {
        int index = GetIndex(ref removeData);
        base.RemoveOrdered(index);
        return true;
    }

    public bool RemoveOrderedByEqual(T removeData)
    {
        for (int i = 0, count = this.count; i < count; i++)
        {
            if (data[i].Equals(removeData))
            {
                base.RemoveOrdered(i);
                return true;
            }
        }

        return false;
    }

    #endregion
}
