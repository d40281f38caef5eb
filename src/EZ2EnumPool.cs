/// <summary>
/// Enums that the game's data and graph nodes share.
/// </summary>
public static class EZ2EnumPool
{
    /// <summary>
    /// The soil of a zone, stored in steps of 64 in the blue channel of the zone's data2 map.
    /// </summary>
    public enum SoilType
    {
        Default = 0,
        Contaminated = 64,
        Barren = 128,
        Swamp = 192,
    }

    public enum TutorialEntityEnum
    {
        None,
    }

    public enum CursorEnum
    {
        ExpeditionInteractable,
    }
}
