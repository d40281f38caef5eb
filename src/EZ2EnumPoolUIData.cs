/*
 * Builds lower-case localisation identifiers for enum values, and can hash an identifier after
 * adding a suffix for one kind of key.
 */
using System;
using UnityEngine;
using Assets;

public static class EZ2EnumPoolUIData {
    public static int GenerateLocaHashByType(string baseStringIdentifier, GenerateLocaHashType locaHashType) {
        // For example, the base "generatelocahashtype_name" with the description kind becomes
        // "generatelocahashtype_name_description" before StringToID.ToID hashes it.
        return StringToID.ToID(baseStringIdentifier + GenerateLocaHash.GetSuffixByType(locaHashType));
    }
    
    public static string GenerateBaseStringIdentifierForEnum(Type enumType, object enumValue) {
        var className = enumType.Name;
        var enumItemName = Enum.GetName(enumType, enumValue);
        // Both parts are lower-cased, so the enum type GenerateLocaHashType with the value
        // NamePlural gives "generatelocahashtype_nameplural".
        return className.ToLowerInvariant() + "_" + enumItemName.ToLowerInvariant();
    }
}
