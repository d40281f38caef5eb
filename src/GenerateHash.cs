using System;
using UnityEngine;

public class GenerateHash : PropertyAttribute
{
    public GenerateHashType idType;
    public GenerateHash(GenerateHashType idType)
    {
        this.idType = idType;
    }

    public string GetSuffix()
    {
        return GetSuffixByType(idType);
    }

    public static String GetSuffixByType(GenerateHashType generateHashType)
    {
        // Suffix is an underscore plus the lowercased enum name, so a member named Building yields
        // "_building".
        return '_' + generateHashType.ToString().ToLowerInvariant();
    }
}

/// <summary>
/// The kinds of hash that GenerateHash marks; each member's lowercased name is its suffix.
/// </summary>
public enum GenerateHashType
{
    AmbientSound,
    Animation,
    ClickSound,
    Character,
}
