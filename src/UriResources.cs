// Stand-in for the program's hidden strings (settings file names, a property name, MainWindow's
// markup address): it never gives the hidden text, only a neutral placeholder made from the key's
// digits with the ".xaml" ending, so MainWindow's markup address names src/Resource1267397991.xaml.
using System.Globalization;

internal static class UriResources
{
    public static string adf(int key)
    {
        return "Resource" + key.ToString(CultureInfo.InvariantCulture).TrimStart('-') + ".xaml";
    }
}
