/*
 * Checks hash and checksum writers against fixed expected values and against each other. Append
 * feeds input and returns a ValueBuilder in one call, while separate Write calls are ended by
 * Build; the tests compare the two routes and repeated calls. Results are compared as lower-case
 * hex, or as a 32-bit word taken from the first four bytes.
 */
using System;
using System.Linq;
using System.Text;
using Xunit;

public class HashWriterTests
{
    private static string Hex(ValueBuilder value)
    {
        // BitConverter.ToString gives "AB-01"-style text, so removing the dashes and lower-casing
        // yields "ab01", the form of the expected digests.
        return BitConverter.ToString(value.GetBytes()).Replace("-", "").ToLowerInvariant();
    }

    private static uint Word(ValueBuilder value)
    {
        // Reads the first four bytes in the machine's byte order, little-endian on common
        // hardware, so the expected words assume that order.
        return BitConverter.ToUInt32(value.GetBytes(), 0);
    }

    [Theory]
    [InlineData("", "02ba4c4e5f8ecd1877fc52d64d30e37a2d9774fb1e5d026380ae0168e3c5522d")]
    [InlineData("abc", "afbd6e228b9d8cbbcef5ca2d03e6dba10ac0bc7dcbe4680e1e42d2e975459b65")]
    public void Ripemd160HashGivesTheKnownRipemd256Digest(string input, string digest)
    {
        Assert.Equal(digest, Hex(new Ripemd160Hash().Append(input, Encoding.ASCII)));
    }

    [Fact]
    public void SpongeCoreGivesTheKnownRadioGatun32Digest()
    {
        Assert.Equal("f30028b54afab6b3e55355d277711109a19beda7091067e9a492fb5ed9f20117",
            Hex(new SpongeCore().Append("", Encoding.ASCII)));
    }

    [Theory]
    [InlineData("a", 0xCA2E9442u)]
    [InlineData("The quick brown fox jumps over the lazy dog", 0x519E91F5u)]
    public void JenkinsOneAtATimeGivesTheKnownHash(string input, uint hash)
    {
        Assert.Equal(hash, Word(new JenkinsOneAtATime().Append(input, Encoding.ASCII)));
    }

    [Fact]
    public void Djb2aAndBerensHashGiveTheirKnownHashes()
    {
        Assert.Equal(177604u, Word(new Djb2a().Append("a", Encoding.ASCII)));
        // Seeded with the length 1: (1 << 5) ^ (1 >> 27) ^ 7.
        Assert.Equal(39u, Word(new BerensHash().Append(new byte[] { 7 })));
    }

    [Theory]
    [InlineData(typeof(Ripemd160Hash))]
    [InlineData(typeof(SpongeCore))]
    [InlineData(typeof(BerensHash))]
    [InlineData(typeof(Djb2a))]
    public void PiecesWrittenAcrossABlockEdgeGiveTheDigestOfOneAppend(Type writerType)
    {
        byte[] data = Enumerable.Range(0, 150).Select(i => (byte)i).ToArray();
        // The true argument lets Activator use a non-public parameterless constructor; each
        // instance starts fresh and apart from the other.
        var whole = (IValueWriter)Activator.CreateInstance(writerType, true);
        var pieces = (IValueWriter)Activator.CreateInstance(writerType, true);

        // Flush on an untouched writer must leave its result unchanged, since the pieces are then
        // expected to match a single Append.
        pieces.Flush();
        // Splits the 150 bytes into 0 to 9, 10 to 69 and 70 to 149, using the array,
        // offset-and-count, and offset-only overloads.
        pieces.Write(data.Take(10).ToArray());
        pieces.Write(data, 10, 60);
        pieces.Write(data, 70);

        Assert.Equal(Hex(whole.Append(data)), Hex(pieces.Build()));
    }

    [Theory]
    [InlineData(typeof(Ripemd160Hash))]
    [InlineData(typeof(SpongeCore))]
    [InlineData(typeof(BerensHash))]
    [InlineData(typeof(JenkinsOneAtATime))]
    public void ARepeatedAppendGivesTheSameValue(Type writerType)
    {
        var writer = (IValueWriter)Activator.CreateInstance(writerType, true);

        // Passing means an Append does not carry state into the next one on the same writer.
        Assert.Equal(Hex(writer.Append("repeat")), Hex(writer.Append("repeat")));
    }

    [Fact]
    public void WriteOfAnObjectGoesToItsTypedOverloadAndRefusesOtherTypes()
    {
        var writer = new Djb2a();

        Assert.Equal(Hex(writer.Append(1234567L)), Hex(writer.Append((object)1234567L)));
        // A string given as object must hash like the char array 'x', 'y'. A DateTime has no typed
        // overload and must throw ArgumentException.
        Assert.Equal(Hex(writer.Append(new[] { 'x', 'y' })), Hex(writer.Append((object)"xy")));
        Assert.Throws<ArgumentException>(() => writer.Write((object)DateTime.Now));
    }
}
