/// <summary>
/// The ids of the generic maluses and additive buffs that a production building's DeBuffComponent
/// keeps by key.
/// </summary>
public static class DebuffMalusType
{
    public enum ProductionBuildingMalus
    {
    }

    public enum ProductionBuildingBuff
    {
    }
}
