/*
 * Generic base for mod settings that select a merge mode and merge another instance of T into
 * themselves.
 */
namespace Modsettings
{
    [System.Serializable]
    public abstract class ModSettingsBase<T>
    {
        public enum OverrideMode
        {
            Replace = 0,
            Add = 1,
            Remove = 2
        }

        public OverrideMode overrideMode = OverrideMode.Replace;

        public abstract void ApplyFrom(T other);
    }
}
