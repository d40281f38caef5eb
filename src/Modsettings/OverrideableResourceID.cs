/*
 * Wraps a resource ID that ApplyFrom takes from other only when other.overwrite is set. This
 * instance's own flag is not read, and other must be non-null.
 */
using Data;
using System;

namespace Modsettings
{
    [Serializable]
    public class OverrideableResourceID
    {
        public bool overwrite = false;
        [StringID(StringIDAttribute.StringIDType.Resource)]
        public int resourceID;

        public void ApplyFrom(OverrideableResourceID other)
        {
            if (other.overwrite)
            {
                this.resourceID = other.resourceID;
            }
        }
    }
}
