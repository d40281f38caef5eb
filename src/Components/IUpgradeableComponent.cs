namespace Components
{
    /// <summary>
    /// A component that takes over the values of the upgraded entity's component.
    /// </summary>
    public interface IUpgradeableComponent
    {
        void Upgrade(object incoming);
    }
}
