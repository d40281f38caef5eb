using System;
using System.Runtime.InteropServices;


/// <summary>
/// The key and value arrays overlay the named fields, so Keys[0] and Key1 share memory and only
/// Count is stored separately.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct FixedDictionary_IntFloat_3 {
    /// <summary>
    /// The offsets below are hard-coded for three entries: keys at 4, 8 and 12, values at 16, 20
    /// and 24. Changing this value requires updating them.
    /// </summary>
    private const int MaxSize = 3;

    [FieldOffset(0)]
    public int Count;			// Actual number of elements

    // These fields overlay and define the "keys" array in memory.
    // We only use as many as "Count" indicates are valid.
    [FieldOffset(4), NonSerialized]
    public fixed int Keys[MaxSize];

    // These fields overlay and define the "values" array in memory.
    [FieldOffset(16), NonSerialized]
    public fixed float Values[MaxSize];

    // And now explicitly allow individual access to each key/value pair
    [FieldOffset(4)]
    public int Key1;
    [FieldOffset(8)]
    public int Key2;
    [FieldOffset(12)]
    public int Key3;
    
    [FieldOffset(16)]
    public float Value1;
    [FieldOffset(20)]
    public float Value2;
    [FieldOffset(24)]
    public float Value3;

    // Update key/value if the key already exists otherwise add it
    public void Set(int key, float value) {
        fixed(int* keys = Keys) {
            fixed(float* values = Values) {
                bool isNew = true;
                // Only the first Count slots are searched. Slots past Count may still contain
                // stale data.
                for(int i = 0; i < Count; i++) {
                    if(keys[i] == key) {
                        values[i] = value; // Update existing value
                        isNew = false;
                        break;
                    }
                }
                if(isNew) {
                    Add(key, value); // Add new key-value pair
                }
            }
        }
    }

    // Add a key/value pair
    public void Add(int key, float value) {
        // Count can never go above 3, which keeps every write inside the fixed buffers.
        if(Count >= MaxSize) {
            throw new System.InvalidOperationException("Dictionary is full.");
        }

        fixed(int* keys = Keys) {
            fixed(float* values = Values) {
                keys[Count] = key;
                values[Count] = value;
                Count++;
            }
        }
    }

    // Try to get a value for a given key
    public bool TryGetValue(int key, out float value) {
        fixed(int* keys = Keys) {
            fixed(float* values = Values) {
                for(int i = 0; i < Count; i++) {
                    if(keys[i] == key) {
                        value = values[i];
                        return true;
                    }
                }
            }
        }
        value = default(float);
        return false;
    }

    // Check if a key exists
    public bool ContainsKey(int key) {
        fixed(int* keys = Keys) {
            for(int i = 0; i < Count; i++) {
                if(keys[i] == key)
                    return true;
            }
        }
        return false;
    }

    // Remove the key/value, returns true if key exists
    public bool RemoveKey(int key) {
        fixed(int* keys = Keys) {
            fixed(float* values = Values) {
                for(int i = 0; i < Count; i++) {
                    if(keys[i] == key) {
                        // Move the last item to the current position to fill the gap
                        if(i + 1 < Count) {
                            keys[i] = keys[Count - 1];
                            values[i] = values[Count - 1];
                        }
                        Count--;
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public float CalculateFactor() {
        // An empty store returns 1, the multiplicative identity. Example: 1.5 and 2 give 3.
        float factor = 1;
        fixed(float* values = Values) {
            for(int i = 0; i < Count; i++) {
                factor *= values[i];
            }
        }
        return factor;
    }

    public float CalculateSum() {
        // An empty store returns 0.
        float sum = 0;
        fixed(float* values = Values) {
            for(int i = 0; i < Count; i++) {
                sum += values[i];
            }
        }
        return sum;
    }

    public override string ToString() {
        var valuesString = "";
        fixed(float* values = Values) {
            for(int i = 0; i < Count; i++) {
                valuesString += $"{values[i]}";
            }
        }

        return string.Format("[{0}] : [{1}]", Count, valuesString);
    }
}
