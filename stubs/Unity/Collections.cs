// Stand-in for the Unity engine's packages (Unity.Collections, Unity.Profiling), which are not on these
// machines: a native array backed by a managed one, and a named profiler marker that records nothing.
using System;

namespace Unity.Collections
{
    public enum Allocator
    {
        Invalid = 0,
        None = 1,
        Temp = 2,
        TempJob = 3,
        Persistent = 4,
    }

    public struct NativeArray<T> : IDisposable where T : struct
    {
        private T[] buffer;

        public NativeArray(int length, Allocator allocator)
        {
            buffer = new T[length];
        }

        public T this[int index]
        {
            get => buffer[index];
            set => buffer[index] = value;
        }

        public Span<T> AsSpan() => buffer;

        public void Dispose()
        {
            buffer = null;
        }
    }
}

namespace Unity.Profiling
{
    public struct ProfilerMarker
    {
        public string name { get; }

        public ProfilerMarker(string name)
        {
            this.name = name;
        }
    }
}
