/*
 * Checks the values and enumeration of a HashSequenceEnumerator built with -2 and a fixed
 * SeedSource. The object is used as a sequence. The tests check its seven values, and that a
 * second GetEnumerator call starts over without disturbing the first.
 */
using System.Collections.Generic;
using Xunit;

public class SequenceTests
{
    private const int Seed = 0x5A5A5A5A;

    private static IEnumerable<int> Source()
    {
        return new SequenceHelpers.HashSequenceEnumerator(-2) { SeedSource = Seed };
    }

    private static int Next(IEnumerator<int> enumerator)
    {
        // Fails the test if the sequence ends early, instead of reading a stale Current.
        Assert.True(enumerator.MoveNext());
        return enumerator.Current;
    }

    [Fact]
    public void HashSequenceYieldsSevenValuesWithTheSecondAndSixthSeeded()
    {
        Assert.Equal(new[] { 178241477, Seed ^ 1341061275, -1491416799, -1947506811, 1987251388,
            Seed ^ 317748716, -2067815156 }, Source());
    }

    [Fact]
    public void ASecondEnumeratorOfOneSourceIsFreshWithTheSameSeed()
    {
        IEnumerable<int> source = Source();
        IEnumerator<int> first = source.GetEnumerator();
        Next(first);
        Next(first);

        IEnumerator<int> second = source.GetEnumerator();

        Assert.NotSame(first, second);
        Assert.Equal(178241477, Next(second));
        Assert.Equal(Seed ^ 1341061275, Next(second));
        // The first enumerator resumes at its third value, so creating and reading the second did
        // not disturb it.
        Assert.Equal(-1491416799, Next(first));
    }
}
