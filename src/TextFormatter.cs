using System;
using System.Text;

/// <summary>
/// The text encodings that TextFormatter writes and reads.
/// </summary>
internal enum TextFormatOptions
{
    /// <summary>
    /// Each UTF-8 byte as three octal digits, 3 x 3 bits.
    /// </summary>
    NineBit
}

/// <summary>
/// GetValue encodes text and SetValue decodes it again.
/// </summary>
internal sealed class TextFormatter
{
    public string GetValue(string text, TextFormatOptions options)
    {
        var result = new StringBuilder();
        foreach (byte each in Encoding.UTF8.GetBytes(text))
        {
            result.Append(Convert.ToString(each, 8).PadLeft(3, '0'));
        }
        return result.ToString();
    }

    /// <summary>
    /// Throws FormatException for text that is not groups of three octal digits up to 377.
    /// </summary>
    public string SetValue(string text, TextFormatOptions options)
    {
        if (text.Length % 3 != 0)
        {
            throw new FormatException("The text is not groups of three octal digits.");
        }
        var bytes = new byte[text.Length / 3];
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] < '0' || text[i] > '7' || (i % 3 == 0 && text[i] > '3'))
            {
                throw new FormatException("The text is not groups of three octal digits.");
            }
            bytes[i / 3] = (byte)(bytes[i / 3] * 8 + (text[i] - '0'));
        }
        return Encoding.UTF8.GetString(bytes);
    }
}
