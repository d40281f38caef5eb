namespace Components
{
    /// <summary>
    /// Marks a component that an entity keeps when it is upgraded.
    /// </summary>
    public interface IKeepOnUpgradeComponent
    {
    }
}
