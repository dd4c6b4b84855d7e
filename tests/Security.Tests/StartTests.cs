/*
 * Checks that the markup address returned by UriResources.adf names a compiled page in the
 * assembly's Security.g.resources. The ".xaml" ending is swapped for ".baml" and the name
 * lower-cased, so "Views/Page.xaml" would be looked up as "views/page.baml".
 */
using System.Collections;
using System.Linq;
using System.Resources;
using Xunit;

public class StartTests
{
    [Fact]
    public void MainWindowMarkupAddressNamesCompiledMarkup()
    {
        string address = UriResources.adf(-1267397991);
        string resourceName = address.Substring(0, address.Length - ".xaml".Length).ToLowerInvariant() + ".baml";

        using (var stream = typeof(UriResources).Assembly.GetManifestResourceStream("Security.g.resources"))
        using (var reader = new ResourceReader(stream))
        {
            Assert.Contains(resourceName, reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
        }
    }
}
