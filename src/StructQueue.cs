using System;
using Leopotam.EcsLite;
using OdinSerializer;
using UnityEngine;

public class StructQueue<T> where T : unmanaged
{
    public T[] data;
    [OdinSerialize]
    private int count;
    private int capacity;

    public int Count => count;
    
    object lockObject = new();

    public StructQueue(int initialCapacity)
    {
        data = new T[initialCapacity];
        capacity = initialCapacity;
    }

    public void Enqueue(T newData)
    {
        int currentIndex;
        lock (lockObject)
        {
            currentIndex = count;
            count++;
            // Grows when count reaches capacity, so one slot always stays free for the next write.
            // Capacity 4 doubles to 8 on the fourth enqueue.
            if (count == capacity)
            {
                Debug.LogWarning(string.Format("Resize StructQueue from [{0}] to [{1}] ", count, capacity * 2));
                Array.Resize(ref data,capacity * 2);
                capacity *= 2;
            }
            data[currentIndex] = newData;
        }
    }

    public void Clear()
    {
        lock (lockObject)
        {
            count = 0;
        }   
    }

    public void FlushQueue(Action<T> logic)
    {
        lock (lockObject)
        {
            // The local count shadows the field only inside the loop, so the reset after it clears
            // the field and the queue is empty after the flush.
            for (int i = 0, count = this.count; i < count; i++)
            {
                logic.Invoke(data[i]);
            }
            count = 0;
        }
    }
}
