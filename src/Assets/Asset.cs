using System;
using System.Collections.Generic;
using OdinSerializer;

namespace Assets
{
    /// <summary>
    /// Adds a generic interface for asset content. Each custom content type is derived from this class.
    /// </summary>
    public class Asset : IDisposable
    {
        /// <summary>
        /// The unique string ID of this asset.
        /// </summary>
        public string stringID;

        /// <summary>
        /// The converted ID to an integer of the string ID.
        /// </summary>
        public int id;

        public Asset()
        {

        }

        public Asset(string id)
        {
            // Also sets the numeric id; a null string throws in ToID.
            this.SetID(id);
        }

        /// <summary>
        /// Turns this asset into bytes, so it can be stored (trough odin serialization)
        /// </summary>
        public byte[] ToBytes()
        {
            return SerializationUtility.SerializeValue(this, DataFormat.Binary);
        }

        /// <summary>
        /// Sets a string ID as well as the converted id to this asset.
        /// </summary>
        public virtual void SetID(string stringID)
        {
            // convert the string ID to id
            this.id = StringToID.ToID(stringID);
            // The numeric id is derived first; both fields must always be set together through
            // this method.
            this.stringID = stringID;
        }

        /// <summary>
        /// Disposes of all the assigned assets, or does any additional work before the mod is unloaded.
        /// </summary>
        public virtual void Dispose()
        {

        }
    }

    /// <summary>
    /// Converts a string ID to a unique integer ID.
    /// </summary>
    public static class StringToID
    {
        /// <summary>
        /// Converts a string to a case-insensitive integer hash value.
        /// </summary>
        /// <param name="stringID">The string that is to be converted.</param>
        /// <returns>An integer ID</returns>
        public static int ToID(string stringID)
        {
            // Lowercased first, so "Wood" and "wood" share an id. Distinct strings can still give
            // the same hash value.
            return stringID.ToLowerInvariant().GetHashCode(); //!! IMPORTANT: IDs are case insensitive!
        }
    }

    /// <summary>
    /// An asset package to be serialized. Combines multiple a types of an asset into a single package.
    /// Necessary to be able to avoid AOT compile errors, since we don't want to write Serializers for all types.
    /// </summary>
    public class AssetPackage<T> : Asset where T : Asset
    {
        /// <summary>
        /// A list of the one concrete type T, which keeps serialization typed to a known element
        /// type.
        /// </summary>
        public List<T> content = new();

        public AssetPackage()
        {

        }

        public void AddToPackage(T obj)
        {
            this.content.Add(obj);
        }

        public static byte[] ToBytes(AssetPackage<T> asset)
        {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }

        public static AssetPackage<T> FromBytes(byte[] bytes)
        {
            return SerializationUtility.DeserializeValue<AssetPackage<T>>(bytes, DataFormat.Binary);
        }
    }
}
