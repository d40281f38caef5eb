/*
 * Adds Off at 0, so Easy here is 1 rather than 0 as in Difficulty.
 */
namespace Data
{
    public enum DifficultyOrOff
    {
        Off,
        Easy,
        Medium,
        Hard,
    }
}
