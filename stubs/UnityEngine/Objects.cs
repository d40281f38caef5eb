// Stand-in for the Unity engine (UnityEngine), which is not on these machines: scene objects. A
// GameObject holds its components and its transform's children; Destroy releases an object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            // Unity destroys at the end of the frame and takes a GameObject's children with it;
            // here the release runs at once and children are left as they are.
            obj?.Release();
        }

        internal virtual void Release() { }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject?.transform;
    }

    public class MonoBehaviour : Component { }

    public class Renderer : Component { }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            var transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            // Copied once here, so renaming the GameObject later leaves it unchanged, unlike
            // Unity, where a component's name is always its GameObject's.
            component.name = name;
            components.Add(component);
            return component;
        }

        public T[] GetComponents<T>()
        {
            var result = new List<T>();
            foreach (var component in components)
            {
                if (component is T match) result.Add(match);
            }
            return result.ToArray();
        }

        /// <summary>
        /// This object's components first, then its children's, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var result = new List<T>(GetComponents<T>());
            foreach (var child in transform.children)
            {
                result.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return result.ToArray();
        }

        internal override void Release()
        {
            transform.SetParent(null);
            components.Clear();
        }
    }

    /// <summary>
    /// Position, rotation and scale relative to the parent; the world values go through the parents.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public void SetParent(Transform newParent)
        {
            // Unity's SetParent keeps the world position by default; this one keeps the local
            // values, so the world position follows the new parent.
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 position => parent == null ? localPosition : parent.TransformPoint(localPosition);

        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return Matrix4x4.TRS(position, rotation, lossyScale).MultiplyPoint3x4(point);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public class AudioClip : Object { }

    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13,
        OGGVORBIS = 14,
        WAV = 20,
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight,
    }
}
