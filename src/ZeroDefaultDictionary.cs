/*
 * Reading a missing key through this indexer returns default(TValue) instead of throwing; writes
 * go to the base Dictionary.
 */
using System.Collections.Generic;

public class ZeroDefaultDictionary<TKey, TValue> : Dictionary<TKey, TValue>
{
    new public TValue this[TKey key]
    {
        get
        {
            if (ContainsKey(key))
            {
                return base[key];
            }

            return default;
        }
        set => base[key] = value;
    }
}
