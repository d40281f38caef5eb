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
        /// This method reads this.overwrite and writes into other, the reverse of
        /// OverrideableResourceID.ApplyFrom.
        /// </summary>
        public void ApplyFrom(OverrideableEntityDefintionID other)
        {
            if (this.overwrite)
            {
                other.entityDefinition = this.entityDefinition;
            }
        }
    }
}
