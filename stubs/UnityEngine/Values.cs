// Stand-in for the Unity engine (UnityEngine), which is not on these machines: colours, bounds,
// rectangles and curves, holding what they are given and computing with it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Color also has == and !=, arithmetic operators and an implicit conversion from
    /// Vector4, and Unity converts implicitly between Color and Color32. This stub has none of
    /// these, only the conversion to Vector4, so code that uses the others will not compile against
    /// it.
    /// </summary>
    [Serializable]
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1f, 0f, 0f, 1f);

        public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    [Serializable]
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    [Serializable]
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.extents = size * 0.5f;
        }

        public Vector3 min => center - extents;
        public Vector3 max => center + extents;

        public void SetMinMax(Vector3 min, Vector3 max)
        {
            extents = (max - min) * 0.5f;
            center = min + extents;
        }

        public override string ToString() => $"Center: {center}, Extents: {extents}";
    }

    [Serializable]
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public override string ToString() => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
    }

    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    /// <summary>
    /// Keyframes sorted by time; between two keys the value follows the cubic Hermite curve of their
    /// tangents, and outside the keys it holds the first or last value.
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
        private List<Keyframe> keyList = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public Keyframe[] keys
        {
            get => keyList.ToArray();
            set
            {
                keyList = new List<Keyframe>(value ?? Array.Empty<Keyframe>());
                keyList.Sort((a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length => keyList.Count;

        public float Evaluate(float time)
        {
            int count = keyList.Count;
            if (count == 0) return 0f;
            if (time <= keyList[0].time) return keyList[0].value;
            if (time >= keyList[count - 1].time) return keyList[count - 1].value;

            int i = 1;
            while (keyList[i].time < time) i++;
            Keyframe k0 = keyList[i - 1];
            Keyframe k1 = keyList[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;
            float s = (time - k0.time) / dt;
            float s2 = s * s;
            float s3 = s2 * s;
            return (2f * s3 - 3f * s2 + 1f) * k0.value
                 + (s3 - 2f * s2 + s) * k0.outTangent * dt
                 + (-2f * s3 + 3f * s2) * k1.value
                 + (s3 - s2) * k1.inTangent * dt;
        }
    }
}
