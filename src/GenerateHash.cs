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
