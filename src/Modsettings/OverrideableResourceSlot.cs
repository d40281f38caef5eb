using System;

namespace Modsettings
{
    /// <summary>
    /// A resource slot ID guarded by an overwrite flag.
    /// </summary>
    [Serializable]
    public class OverrideableResourceSlot
    {
        public bool overwrite = false;
        [StringID(StringIDAttribute.StringIDType.ResourceSlot)]
        public int resourceSlotId;

        /// <summary>
        /// This method reads this.overwrite and writes into other, not the other way round.
        /// </summary>
        public void ApplyFrom(OverrideableResourceSlot other)
        {
            if (this.overwrite)
            {
                other.resourceSlotId = this.resourceSlotId;
            }
        }
    }
}
