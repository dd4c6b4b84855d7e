/*
 * Checks the NineBit option of TextFormatter, which writes each UTF-8 byte of a string as three
 * octal digits and reads such text back.
 */
using System;
using Xunit;

public class TextFormatterTests
{
    private readonly TextFormatter formatter = new TextFormatter();

    [Fact]
    public void NineBitWritesEachUtf8ByteAsThreeOctalDigitsAndReadsThemBack()
    {
        const string text = "Ключ €1 ✓";

        // 'A' and 'B' are bytes 65 and 66, octal 101 and 102; the multi-byte characters in text
        // test the round trip of several bytes per character.
        Assert.Equal("101102", formatter.GetValue("AB", TextFormatOptions.NineBit));
        Assert.Equal(text, formatter.SetValue(formatter.GetValue(text, TextFormatOptions.NineBit),
            TextFormatOptions.NineBit));
    }

    [Theory]
    [InlineData("1011")]
    [InlineData("108")]
    [InlineData("400")]
    public void NineBitRejectsTextThatIsNotGroupsOfThreeOctalDigits(string text)
    {
        // Length 4 is not a multiple of three, 8 is not an octal digit, and octal 400 is 256, one
        // past the largest byte.
        Assert.Throws<FormatException>(() => formatter.SetValue(text, TextFormatOptions.NineBit));
    }
}
