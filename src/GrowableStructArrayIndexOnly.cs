using System;

/// <summary>
/// The storage of a growable array of structs: the first count entries of data are in use, and
/// entries are removed by their index.
/// </summary>
public class GrowableStructArrayIndexOnly<T> where T : unmanaged
{
    public T[] data;
    public int count;

    public GrowableStructArrayIndexOnly(int initialCapacity)
    {
        data = new T[initialCapacity];
    }

    /// <summary>
    /// Moves the last entry into the freed slot, so the order of the remaining entries changes.
    /// </summary>
    public bool RemoveFast(int index)
    {
        if (index < 0 || index >= count)
        {
            return false;
        }

        count--;
        data[index] = data[count];
        data[count] = default;
        return true;
    }

    /// <summary>
    /// Shifts the later entries down by one, so the order is kept.
    /// </summary>
    public void RemoveOrdered(int index)
    {
        if (index < 0 || index >= count)
        {
            return;
        }

        count--;
        Array.Copy(data, index + 1, data, index, count - index);
        data[count] = default;
    }
}
