namespace Components
{
    /// <summary>
    /// A component that rebuilds its state after a savegame was loaded.
    /// </summary>
    public interface IAfterLoad
    {
        void AfterLoad(object context);
    }
}
