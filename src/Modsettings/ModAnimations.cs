/*
 * Holds a mod's default animation IDs and lets another instance replace them through ApplyFrom. A
 * null source or an unset override flag leaves this instance unchanged.
 */
namespace Modsettings
{
    [System.Serializable]
    public class ModAnimations
    {
        public bool overrideDefaultAnimations;
        [StringID(StringIDAttribute.StringIDType.Animation)]
        public int defaultIdle;
        [StringID(StringIDAttribute.StringIDType.Animation)]
        public int defaultInteractionAnimation;
        [StringID(StringIDAttribute.StringIDType.Animation)]
        public int defaultLootAnimation;
        [StringID(StringIDAttribute.StringIDType.Animation)]
        public int deadAnimation;
        [StringID(StringIDAttribute.StringIDType.Animation)]
        public int sprintAnimation;

        public void ApplyFrom(ModAnimations other)
        {
            if (other == null)
                return;
            // All five IDs move as one block with no per-field check, so a zero in the source
            // overwrites as well.
            if (other.overrideDefaultAnimations)
            {
                defaultIdle = other.defaultIdle;
                defaultInteractionAnimation = other.defaultInteractionAnimation;
                defaultLootAnimation = other.defaultLootAnimation;
                deadAnimation = other.deadAnimation;
                sprintAnimation = other.sprintAnimation;
            }
        }
    }
}
