namespace Components
{
    /// <summary>
    /// A component that knows the entity it belongs to.
    /// </summary>
    public interface IEntity
    {
        int Entity { get; }
    }
}
