using System;

namespace Generator
{
    /// <summary>
    /// Registers a component struct with an ECS world: the world's name, the component's order in
    /// it, the size of its first pool, whether it is saved and whether it is hidden from the editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class, AllowMultiple = true)]
    public class EZComponentAttribute : Attribute
    {
        public string World { get; }
        public int Order { get; }
        public int InitialPoolSize { get; set; }
        public bool Serialize { get; set; } = true;
        public bool DontExposeToUnity { get; set; }

        public EZComponentAttribute(string world, int order)
        {
            World = world;
            Order = order;
        }
    }
}
