// Stand-in for the Unity engine's maths package (Unity.Mathematics), which is not on these machines:
// the vector types and math functions that the library packs vertices with, with the real arithmetic.
using System;

namespace Unity.Mathematics
{
    [Serializable]
    public struct float2
    {
        public float x;
        public float y;
    }

    [Serializable]
    public struct float3
    {
        public float x;
        public float y;
        public float z;

        public float3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static implicit operator float3(float v) => new float3(v, v, v);
        public static implicit operator float3(uint3 v) => new float3(v.x, v.y, v.z);
        public static implicit operator float3(UnityEngine.Vector3 v) => new float3(v.x, v.y, v.z);
        public static implicit operator UnityEngine.Vector3(float3 v) => new UnityEngine.Vector3(v.x, v.y, v.z);

        public static float3 operator +(float3 a, float3 b) => new float3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static float3 operator -(float3 a, float3 b) => new float3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float3 operator *(float3 a, float3 b) => new float3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static float3 operator /(float3 a, float3 b) => new float3(a.x / b.x, a.y / b.y, a.z / b.z);

        public override string ToString() => $"float3({x}f, {y}f, {z}f)";
    }

    [Serializable]
    public struct float4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public float4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public float4(float3 xyz, float w) : this(xyz.x, xyz.y, xyz.z, w) { }

        public float3 xyz
        {
            get => new float3(x, y, z);
            set { x = value.x; y = value.y; z = value.z; }
        }

        public float4 wyzx => new float4(w, y, z, x);
        public float4 xwzy => new float4(x, w, z, y);
        public float4 xywz => new float4(x, y, w, z);

        public override string ToString() => $"float4({x}f, {y}f, {z}f, {w}f)";
    }

    [Serializable]
    public struct int2
    {
        public int x;
        public int y;
    }

    [Serializable]
    public struct int3
    {
        public int x;
        public int y;
        public int z;
    }

    [Serializable]
    public struct int4
    {
        public int x;
        public int y;
        public int z;
        public int w;
    }

    [Serializable]
    public struct uint3 : IEquatable<uint3>
    {
        public uint x;
        public uint y;
        public uint z;

        public uint3(uint x, uint y, uint z) { this.x = x; this.y = y; this.z = z; }

        /// <summary>
        /// Each component is truncated towards zero, as a float-to-uint cast does.
        /// </summary>
        public static explicit operator uint3(float3 v) => new uint3((uint)v.x, (uint)v.y, (uint)v.z);

        public static uint3 operator &(uint3 a, uint b) => new uint3(a.x & b, a.y & b, a.z & b);
        public static uint3 operator |(uint3 a, uint3 b) => new uint3(a.x | b.x, a.y | b.y, a.z | b.z);
        public static uint3 operator <<(uint3 a, int n) => new uint3(a.x << n, a.y << n, a.z << n);
        public static uint3 operator >>(uint3 a, int n) => new uint3(a.x >> n, a.y >> n, a.z >> n);

        public bool Equals(uint3 other) => x == other.x && y == other.y && z == other.z;
        public override bool Equals(object other) => other is uint3 v && Equals(v);
        /// <summary>
        /// Unlike Unity.Mathematics, whose hash comes from math.hash and is the same on every run,
        /// HashCode.Combine is seeded per process, so these hash values change between runs.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"uint3({x}, {y}, {z})";
    }

    [Serializable]
    public struct quaternion
    {
        public float4 value;
    }

    /// <summary>
    /// A 16-bit float, stored as its bits.
    /// </summary>
    [Serializable]
    public struct half
    {
        public ushort value;

        public static explicit operator half(float v) => new half { value = (ushort)math.f32tof16(v) };
        public static implicit operator float(half h) => (float)BitConverter.UInt16BitsToHalf(h.value);
    }

    [Serializable]
    public struct half2
    {
        public half x;
        public half y;

        public half2(half x, half y) { this.x = x; this.y = y; }
    }

    public static class math
    {
        public const float PI = (float)Math.PI;

        public static float abs(float x) => Math.Abs(x);
        public static float4 abs(float4 x) => new float4(Math.Abs(x.x), Math.Abs(x.y), Math.Abs(x.z), Math.Abs(x.w));
        public static int min(int a, int b) => Math.Min(a, b);
        public static float3 min(float3 a, float3 b) => new float3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
        public static float3 max(float3 a, float3 b) => new float3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
        public static uint clamp(uint x, uint a, uint b) => Math.Max(a, Math.Min(b, x));
        public static float clamp(float x, float a, float b) => Math.Max(a, Math.Min(b, x));
        public static float3 clamp(float3 x, float3 a, float3 b) => new float3(clamp(x.x, a.x, b.x), clamp(x.y, a.y, b.y), clamp(x.z, a.z, b.z));
        public static float saturate(float x) => clamp(x, 0f, 1f);
        public static float sqrt(float x) => (float)Math.Sqrt(x);
        public static float atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float dot(float3 a, float3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static float dot(float4 a, float4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

        public static float3 normalize(float3 x)
        {
            float rsqrt = 1f / sqrt(dot(x, x));
            return new float3(x.x * rsqrt, x.y * rsqrt, x.z * rsqrt);
        }

        public static float4 normalize(float4 x)
        {
            float rsqrt = 1f / sqrt(dot(x, x));
            return new float4(x.x * rsqrt, x.y * rsqrt, x.z * rsqrt, x.w * rsqrt);
        }

        /// <summary>
        /// The 16-bit float bits of x in the low 16 bits.
        /// </summary>
        public static uint f32tof16(float x) => BitConverter.HalfToUInt16Bits((Half)x);
    }
}
