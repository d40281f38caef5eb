/*
 * Attributes that mark enums or fields with kinds of localisation key, plus the rule that turns a
 * kind into a key suffix.
 */
using System;
using UnityEngine;
using Assets;

public enum GenerateLocaHashType {
    title,
    description,
    flavour,
    longlastingmalus,
    longlastingbuff,
    Name,
    Description,
    NamePlural,
    Glossary
}

public class GenerateLocaHashFromEnum : Attribute {
    public GenerateLocaHashType[] typesToGenerate;
    /// <summary>
    /// When called with no arguments, params supplies an empty array rather than null.
    /// </summary>
    public GenerateLocaHashFromEnum(params GenerateLocaHashType[] typesToGenerate) {
        this.typesToGenerate = typesToGenerate;
    }
}

public class GenerateLocaHash : PropertyAttribute {
    public GenerateLocaHashType idType;

    public GenerateLocaHash(GenerateLocaHashType idType) {
        this.idType = idType;
    }

    public string GetSuffix() {
        return GetSuffixByType(this.idType);
    }

    public static string GetSuffixByType(GenerateLocaHashType generateLocaHashType) {
        // The suffix is an underscore plus the lower-cased member name. NamePlural gives
        // "_nameplural", and description and Description both give "_description".
        return "_" + generateLocaHashType.ToString().ToLowerInvariant();
    }
}
