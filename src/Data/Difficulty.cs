/*
 * Three difficulty levels, numbered from Easy at 0 to Hard at 2.
 */
namespace Data
{
    public enum Difficulty
    {
        Easy,
        Medium,
        Hard,
    }
}
