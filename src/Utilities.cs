/*
 * Computes a uint checksum of an object by reflection. It covers public instance fields and
 * properties, plus members of any visibility that carry EZTestAttribute or OdinSerializeAttribute,
 * depending on the checks flags. Each member's value goes through CalculateChecksumForValue and
 * the results are added together. Primitives, strings and other value types contribute their
 * GetHashCode, collections are summed item by item, and any other object is checksummed
 * recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity.Mathematics;
using UnityEngine;

/// This class can be used to mark classes that we don't want in our StringRegistry or JsonEmbeddings
/// otherwise different assemblies will cause mismatches
public class EZTestAttribute : Attribute {
    public EZTestAttribute() {
    }
}

public class ChecksumUtility {
    /// <summary>
    /// These are bit flags for the checks parameter and can be combined with |.
    /// </summary>
    public const uint ODIN_SERIALIZE = 1;
    public const uint EZ_ATTRIB = 2;

    public static uint CalculateChecksum(object obj, uint checks = ODIN_SERIALIZE | EZ_ATTRIB) {
        uint checksum = 0;
        // A null object gives 0, the same total as an object whose values all hash to 0.
        if(obj == null) {
            return checksum;
        }

        Type type = obj.GetType();
        IEnumerable<MemberInfo> members = type.GetMembers(BindingFlags.Instance | BindingFlags.Public)
            .Where(m => m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property);

        // A result above 0 means the flag is set in checks. Passing 0 hashes only the public
        // fields and properties.
        if((checks & EZ_ATTRIB) > 0) {
            IEnumerable<MemberInfo> attributedMembers = type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.GetCustomAttribute<EZTestAttribute>() != null);
            members = members.Concat(attributedMembers);
        }
        if((checks & ODIN_SERIALIZE) > 0) {
            IEnumerable<MemberInfo> attributedMembers = type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.GetCustomAttribute<OdinSerializer.OdinSerializeAttribute>() != null);
            members = members.Concat(attributedMembers);
        }

        // Attributed members can include things other than fields and properties, and this loop
        // skips them. Because the results are added, member order does not affect the total.
        foreach(MemberInfo member in members) {
            if(member is FieldInfo field) {
                object fieldValue = field.GetValue(obj);
                checksum += CalculateChecksumForValue(fieldValue);
            }
            else if(member is PropertyInfo property) {
                object propertyValue = property.GetValue(obj);
                checksum += CalculateChecksumForValue(propertyValue);
            }
        }

        return checksum;
    }

    /// Uses the GetHashCode Method of the value to combine it into the checksum
    private static uint CalculateChecksumForValue(object value) {
        uint checksum = 0;
        if(value == null) {
            return checksum;
        }

        var type = value.GetType();

        if(type.IsPrimitive || type == typeof(string)) {
            checksum += (uint)value.GetHashCode();
        }
        else if(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
            foreach(var item in (IEnumerable)value) {
                checksum += CalculateChecksumForValue(item);
            }
        }
        else if(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(HashSet<>)) {
            foreach(var item in (IEnumerable)value) {
                checksum += CalculateChecksumForValue(item);
            }
        }
        else if(value is IDictionary dictionary) {
            // Keys and Values are collections themselves, so each recursive call sums their items.
            // Two entries that swap their values therefore give the same total.
            checksum += CalculateChecksumForValue(dictionary.Keys);
            checksum += CalculateChecksumForValue(dictionary.Values);
        }
        else if(value is IEnumerable enumerable) {
            foreach(var item in enumerable) {
                checksum += CalculateChecksumForValue(item);
            }
        }
        else if(type.IsValueType) {
            // Non-primitive structs, such as enums or vectors, use their own GetHashCode instead
            // of recursing into fields. A struct that implements IEnumerable is caught by the
            // IEnumerable branch first.
            checksum += (uint)value.GetHashCode();
        }
        else {
            // Any other reference type recurses with both flags set, whatever checks was passed at
            // the top level.
            checksum += CalculateChecksum(value, ODIN_SERIALIZE | EZ_ATTRIB);
        }

        return checksum;
    }
}
