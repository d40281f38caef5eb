/*
 * Four radiation levels, ordered by value from None (0) to High (3).
 */
namespace Data {
    public enum RadiationStrength {
        None = 0, Low = 1, Medium = 2, High = 3
    }
}
