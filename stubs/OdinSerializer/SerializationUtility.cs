// Stand-in for the serializer OdinSerializer, which no registry here serves: the binary round trip of
// object graphs. The work is handed to the Hyperion package, which writes every field of the graph
// (public ones and [OdinSerialize] ones among them), keeps the runtime type of values stored under a
// base type, shares repeated references and needs no constructor.
using System;
using System.IO;
using Hyperion;

namespace OdinSerializer
{
    public enum DataFormat
    {
        Binary = 0,
        JSON = 1,
        Nodes = 2,
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class OdinSerializeAttribute : Attribute { }

    public static class SerializationUtility
    {
        private static readonly Serializer serializer = new Serializer(SerializerOptions.Default.WithPreserveObjectReferences(true));

        public static byte[] SerializeValue<T>(T value, DataFormat format)
        {
            RequireBinary(format);
            using var stream = new MemoryStream();
            serializer.Serialize(value, stream);
            return stream.ToArray();
        }

        public static T DeserializeValue<T>(byte[] bytes, DataFormat format)
        {
            using var stream = new MemoryStream(bytes, false);
            return DeserializeValue<T>(stream, format);
        }

        public static T DeserializeValue<T>(Stream stream, DataFormat format)
        {
            RequireBinary(format);
            return serializer.Deserialize<T>(stream);
        }

        private static void RequireBinary(DataFormat format)
        {
            if (format != DataFormat.Binary)
            {
                throw new NotSupportedException($"Only {DataFormat.Binary} is written here, not {format}");
            }
        }
    }
}
