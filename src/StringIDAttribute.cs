/*
 * Declares two inspector attributes. LocaHashSelection carries no data, while StringIDAttribute
 * records which kind of string ID a field holds, whether an empty choice is allowed and whether
 * several may be picked.
 */
using UnityEngine;

public class LocaHashSelection : PropertyAttribute
{
    public LocaHashSelection()
    {
    }
}

public class StringIDAttribute : PropertyAttribute
{
    public StringIDAttribute.StringIDType idType;
    public bool allowNone;
    public bool multipleSelection;
    /// <summary>
    /// allowNone and multipleSelection default to false, so passing only a type gives one required
    /// choice.
    /// </summary>
    public StringIDAttribute(StringIDAttribute.StringIDType idType,bool allowNone = false, bool multipleSelection = false)
    {
        this.idType = idType;
        this.allowNone = allowNone;
        this.multipleSelection = multipleSelection;
    }

    /// <summary>
    /// Values are explicit and run from 0 to 26 without gaps.
    /// </summary>
    public enum StringIDType
    {
        Resource = 0,
        ResourceCategoryAutoFill = 1,
        Building = 2,
        BuildingCategoryAutoFill = 3,
        Profession = 4,
        EntityDefinition = 5,
        Mesh = 6,
        Trader = 7,
        Effect = 8,
        ResourceSlot = 9,
        SFX = 10,
        BuildingCategory = 11,
        ResourceCategory = 12,
        VoiceOver = 13,
        Event = 14,
        TerrainTexture = 15,
        BuffTrigger = 16,
        Category = 17,
        Technology = 18,
        Avatar = 19,
        Stamp = 20,
        Character = 21,
        Icon = 22,
        Animation = 23,
        IngameRuinSet = 24,
        ProfessionCategory = 25,
        Roads = 26,
    }
}
