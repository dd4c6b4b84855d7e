using System;
using System.Text;
using Xunit;

public class HashWriterTests
{
    private static string Hex(ValueBuilder value)
    {
        return BitConverter.ToString(value.GetBytes()).Replace("-", "").ToLowerInvariant();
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
}
