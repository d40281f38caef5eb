// Stand-in for the Unity engine (UnityEngine, UnityEngine.Rendering), which is not on these machines:
// textures, sprites and meshes. Nothing is drawn; each object holds what it is given, so it can be read back.
using System;
using System.Runtime.InteropServices;
using Unity.Collections;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        R16 = 9,
        DXT1 = 10,
        DXT5 = 12,
        RGBAHalf = 17,
        BC7 = 25,
        BC4 = 26,
        BC5 = 27,
        R8 = 63,
    }

    public class Texture2D : Object
    {
        private byte[] rawData = Array.Empty<byte>();

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            this.width = width;
            this.height = height;
            this.format = textureFormat;
            this.isLinear = linear;
            this.mipmapCount = mipChain ? (int)Math.Floor(Math.Log2(Math.Max(1, Math.Max(width, height)))) + 1 : 1;
        }

        public int width { get; }
        public int height { get; }
        public TextureFormat format { get; }
        public int mipmapCount { get; }
        public bool isLinear { get; }

        /// <summary>
        /// Unity throws when the data is shorter than the size, format and mipmaps need; this stub
        /// takes any length and keeps a copy.
        /// </summary>
        public void LoadRawTextureData(byte[] data)
        {
            rawData = (byte[])data.Clone();
        }

        public byte[] GetRawTextureData()
        {
            return (byte[])rawData.Clone();
        }

        /// <summary>
        /// Unity uploads the texture to the GPU here; this stub does nothing.
        /// </summary>
        public void Apply() { }

        internal override void Release()
        {
            rawData = Array.Empty<byte>();
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        /// <summary>
        /// In pixels from the rect's corner.
        /// </summary>
        public Vector2 pivot { get; private set; }
        public Texture2D texture { get; private set; }

        /// <summary>
        /// The pivot is given normalised to the rect (0.5, 0.5 is its centre).
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
            };
        }
    }

    public enum MeshTopology
    {
        Triangles = 0,
        Quads = 2,
        Lines = 3,
        LineStrip = 4,
        Points = 5,
    }

    public class Mesh : Object
    {
        private VertexAttributeDescriptor[] attributes = Array.Empty<VertexAttributeDescriptor>();
        private byte[] vertexData = Array.Empty<byte>();
        private int[] indices = Array.Empty<int>();
        private SubMeshDescriptor[] subMeshes = Array.Empty<SubMeshDescriptor>();

        public int vertexCount { get; private set; }
        public IndexFormat indexFormat { get; private set; }
        public Bounds bounds { get; set; }

        public int subMeshCount
        {
            get => subMeshes.Length;
            set => Array.Resize(ref subMeshes, value);
        }

        public void SetIndexBufferParams(int indexCount, IndexFormat format)
        {
            indexFormat = format;
            indices = new int[indexCount];
        }

        public void SetVertexBufferParams(int vertexCount, params VertexAttributeDescriptor[] attributes)
        {
            this.vertexCount = vertexCount;
            this.attributes = (VertexAttributeDescriptor[])attributes.Clone();
            // Only stream 0 gets storage here, while Unity gives each stream in the layout its own
            // buffer; data for another stream lands in this same array.
            vertexData = new byte[vertexCount * GetVertexBufferStride(0)];
        }

        public VertexAttributeDescriptor[] GetVertexAttributes() => (VertexAttributeDescriptor[])attributes.Clone();

        /// <summary>
        /// The bytes of one vertex in the stream, from the layout's attributes.
        /// </summary>
        public int GetVertexBufferStride(int stream)
        {
            int stride = 0;
            foreach (var attribute in attributes)
            {
                if (attribute.stream == stream) stride += attribute.dimension * attribute.FormatSize();
            }
            return stride;
        }

        public void SetVertexBufferData<T>(NativeArray<T> data, int dataStart, int meshBufferStart, int count, int stream = 0, MeshUpdateFlags flags = MeshUpdateFlags.Default) where T : struct
        {
            var bytes = MemoryMarshal.AsBytes(data.AsSpan().Slice(dataStart, count));
            bytes.CopyTo(vertexData.AsSpan(meshBufferStart * GetVertexBufferStride(stream)));
        }

        public T[] GetVertexData<T>() where T : struct
        {
            return MemoryMarshal.Cast<byte, T>(vertexData).ToArray();
        }

        /// <summary>
        /// Unlike Unity, no index is checked against the vertex count, whatever the flags.
        /// </summary>
        public void SetIndexBufferData(int[] data, int dataStart, int meshBufferStart, int count, MeshUpdateFlags flags = MeshUpdateFlags.Default)
        {
            Array.Copy(data, dataStart, indices, meshBufferStart, count);
        }

        /// <summary>
        /// Unity adds the submesh's baseVertex to each index by default; this stub returns the
        /// stored indices without it.
        /// </summary>
        public int[] GetIndices(int submesh)
        {
            var descriptor = subMeshes[submesh];
            var result = new int[descriptor.indexCount];
            Array.Copy(indices, descriptor.indexStart, result, 0, descriptor.indexCount);
            return result;
        }

        public void SetSubMesh(int index, SubMeshDescriptor desc, MeshUpdateFlags flags = MeshUpdateFlags.Default)
        {
            // Unity recalculates bounds here unless DontRecalculateBounds is set; this stub
            // ignores the flags, so bounds stay as assigned.
            subMeshes[index] = desc;
        }

        public SubMeshDescriptor GetSubMesh(int index) => subMeshes[index];
    }
}

namespace UnityEngine.Rendering
{
    public enum IndexFormat
    {
        UInt16 = 0,
        UInt32 = 1,
    }

    [Flags]
    public enum MeshUpdateFlags
    {
        Default = 0,
        DontValidateIndices = 1,
        DontResetBoneBounds = 2,
        DontNotifyMeshUsers = 4,
        DontRecalculateBounds = 8,
    }

    public enum VertexAttribute
    {
        Position = 0,
        Normal,
        Tangent,
        Color,
        TexCoord0,
        TexCoord1,
        TexCoord2,
        TexCoord3,
    }

    public enum VertexAttributeFormat
    {
        Float32 = 0,
        Float16,
        UNorm8,
        SNorm8,
        UNorm16,
        SNorm16,
        UInt8,
        SInt8,
        UInt16,
        SInt16,
        UInt32,
        SInt32,
    }

    public struct VertexAttributeDescriptor
    {
        public VertexAttribute attribute;
        public VertexAttributeFormat format;
        public int dimension;
        public int stream;

        public VertexAttributeDescriptor(VertexAttribute attribute = VertexAttribute.Position, VertexAttributeFormat format = VertexAttributeFormat.Float32, int dimension = 3, int stream = 0)
        {
            this.attribute = attribute;
            this.format = format;
            this.dimension = dimension;
            this.stream = stream;
        }

        internal int FormatSize()
        {
            switch (format)
            {
                case VertexAttributeFormat.Float32:
                case VertexAttributeFormat.UInt32:
                case VertexAttributeFormat.SInt32:
                    return 4;
                case VertexAttributeFormat.Float16:
                case VertexAttributeFormat.UNorm16:
                case VertexAttributeFormat.SNorm16:
                case VertexAttributeFormat.UInt16:
                case VertexAttributeFormat.SInt16:
                    return 2;
                default:
                    return 1;
            }
        }

        public override string ToString() => $"{attribute} {format}x{dimension} stream {stream}";
    }

    public struct SubMeshDescriptor
    {
        public int indexStart;
        public int indexCount;
        public MeshTopology topology;
        public int baseVertex;
        public Bounds bounds;
    }
}
