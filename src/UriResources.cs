// Stand-in for the program's hidden strings (settings file names, a property name, MainWindow's
// markup address): it never gives the hidden text, only a neutral placeholder made from the key's
// digits. So MainWindow's markup address does not resolve.
using System.Globalization;

internal static class UriResources
{
    public static string adf(int key)
    {
        return "Resource" + ((long)key).ToString(CultureInfo.InvariantCulture).TrimStart('-');
    }
}
