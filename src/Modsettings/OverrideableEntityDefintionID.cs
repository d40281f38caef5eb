using Data;
using System;

namespace Modsettings
{
    /// <summary>
    /// An entity definition ID guarded by an overwrite flag.
    /// </summary>
    [Serializable]
    public class OverrideableEntityDefintionID
    {
        public bool overwrite = false;
        [StringID(StringIDAttribute.StringIDType.EntityDefinition)]
        public int entityDefinition;

        /// <summary>
        /// Only other's flag is checked, so this instance's value is kept unless other asks to
        /// overwrite, as in OverrideableResourceID.ApplyFrom.
        /// </summary>
        public void ApplyFrom(OverrideableEntityDefintionID other)
        {
            if (other.overwrite)
            {
                this.entityDefinition = other.entityDefinition;
            }
        }
    }
}
