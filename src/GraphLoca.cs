using System;
using UnityEngine;

public class GraphLoca : PropertyAttribute
{
    public GraphLocaHashType hashType;
    public GraphLoca(GraphLocaHashType hashType)
    {
        this.hashType = hashType;
    }

    public string GetSuffix()
    {
        return GetSuffixByType(hashType);
    }

    public static String GetSuffixByType(GraphLocaHashType hashType)
    {
        // Same rule as GenerateHash: an underscore plus the lowercased enum member name.
        return '_' + hashType.ToString().ToLowerInvariant();
    }
}

/// <summary>
/// The kinds of loca key that GraphLoca marks; each member's lowercased name is its suffix.
/// </summary>
public enum GraphLocaHashType
{
    Name,
    Dialog,
    Button,
    Title,
    Description,
}
