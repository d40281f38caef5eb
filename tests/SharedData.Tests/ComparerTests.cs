/*
 * Checks Graph.Comparer.Compare for each ComparisonType on ints and floats, including that an
 * undefined type gives false and that float equality allows a tolerance.
 */
using Xunit;
using static Graph.Comparer;

public class ComparerTests
{
    [Fact]
    public void IntComparisonsFollowTheirType()
    {
        Assert.True(Graph.Comparer.Compare(3, ComparisonType.Greater, 2));
        Assert.False(Graph.Comparer.Compare(2, ComparisonType.Greater, 2));
        Assert.True(Graph.Comparer.Compare(2, ComparisonType.GreaterEqual, 2));
        Assert.True(Graph.Comparer.Compare(1, ComparisonType.Less, 2));
        Assert.True(Graph.Comparer.Compare(2, ComparisonType.LessEqual, 2));
        Assert.True(Graph.Comparer.Compare(2, ComparisonType.Equal, 2));
        Assert.True(Graph.Comparer.Compare(1, ComparisonType.NotEqual, 2));
        // The value 99 matches no ComparisonType and is expected to give false rather than throw.
        Assert.False(Graph.Comparer.Compare(1, (ComparisonType)99, 2));
    }

    [Fact]
    public void FloatEqualityUsesTheTolerance()
    {
        // 1.0 and 1.005 are expected to count as equal, but 1.0 and 1.1 are not, so the tolerance
        // lies between about 0.005 and 0.1. Greater is still expected to hold for 1.005 over 1.0.
        Assert.True(Graph.Comparer.Compare(1.0f, ComparisonType.Equal, 1.005f));
        Assert.False(Graph.Comparer.Compare(1.0f, ComparisonType.NotEqual, 1.005f));
        Assert.True(Graph.Comparer.Compare(1.0f, ComparisonType.NotEqual, 1.1f));
        Assert.True(Graph.Comparer.Compare(1.005f, ComparisonType.Greater, 1.0f));
    }
}
