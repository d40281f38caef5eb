/*
 * Wraps a resource slot ID with the same merge rule: ApplyFrom copies other's ID only when
 * other.overwrite is true, and otherwise this value stays.
 */
using System;

namespace Modsettings
{
    [Serializable]
    public class OverrideableResourceSlot
    {
        public bool overwrite = false;
        [StringID(StringIDAttribute.StringIDType.ResourceSlot)]
        public int resourceSlotId;

        public void ApplyFrom(OverrideableResourceSlot other)
        {
            if (other.overwrite)
            {
                this.resourceSlotId = other.resourceSlotId;
            }
        }
    }
}
