/*
 * Two audio states, with dry at 0, which makes it the default value.
 */
namespace Data
{
    public enum AudioEffect
    {
        dry,
        effect,
    }
}
