/*
 * Tests XmlFileSettingsProvider, which saves user-scoped settings to one XML file and
 * application-scoped ones to another. NewProvider initializes a provider and then points both
 * files into a per-instance temporary folder. Each test writes through one provider and reads
 * through a second, so values must come from the files rather than from memory. The cases cover
 * scope separation, a malformed file, a null value, unchanged values, and properties whose scope
 * is missing or doubled.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using Xunit;

public class XmlFileSettingsProviderTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        // Not every test gets the folder created, so it is deleted only when present.
        if (Directory.Exists(_dir))
        {
            Directory.Delete(_dir, true);
        }
    }

    private XmlFileSettingsProvider NewProvider()
    {
        var provider = new XmlFileSettingsProvider();
        // Initialize runs before the paths are set, since it assigns paths of its own that would
        // otherwise replace these.
        provider.Initialize("unused", new NameValueCollection());
        provider.UserFilePath(Path.Combine(_dir, "user.xml"));
        provider.AppFilePath(Path.Combine(_dir, "app.xml"));
        return provider;
    }

    private static SettingsProperty Property(string name, params Attribute[] scopes)
    {
        var property = new SettingsProperty(name) { PropertyType = typeof(string) };
        foreach (var scope in scopes)
        {
            // Keys each attribute by its runtime type, so a user and an application attribute can
            // sit on one property side by side.
            property.Attributes.Add(scope.GetType(), scope);
        }
        return property;
    }

    [Fact]
    public void InitializeTakesNameAndFilePathsFromPathResolver()
    {
        var resolver = new PathResolver();
        var provider = new XmlFileSettingsProvider();

        // The name passed in is not used: Name and ApplicationName both come from PathResolver.
        provider.Initialize("ignored", new NameValueCollection());

        Assert.Equal(resolver.GetApplicationName(), provider.Name);
        Assert.Equal(resolver.GetApplicationName(), provider.ApplicationName);
        Assert.Equal(resolver.GetUserSettingsPath(), provider.UserFilePath());
        Assert.Equal(resolver.GetAppSettingsPath(), provider.AppFilePath());
    }

    // Values are given through PropertyValue: Mono's SettingsPropertyValue re-serializes a dirty
    // value from PropertyValue, which would discard a SerializedValue set directly.
    [Fact]
    public void ChangedValuesOfBothScopesAreReadBackByANewProvider()
    {
        var user = Property("Colour", new UserScopedSettingAttribute());
        var app = Property("Size", new ApplicationScopedSettingAttribute());
        var values = new SettingsPropertyValueCollection();
        values.Add(new SettingsPropertyValue(user) { PropertyValue = "blue", IsDirty = true });
        values.Add(new SettingsPropertyValue(app) { PropertyValue = "12", IsDirty = true });

        // The two providers share only the files, so reading back shows the values were saved to
        // disk.
        NewProvider().SetPropertyValues(new SettingsContext(), values);
        var read = NewProvider().GetPropertyValues(new SettingsContext(), new SettingsPropertyCollection { user, app });

        Assert.Equal("blue", read["Colour"].SerializedValue);
        Assert.Equal("12", read["Size"].SerializedValue);
        // Each value must land only in the file of its own scope.
        Assert.DoesNotContain("Size", File.ReadAllText(Path.Combine(_dir, "user.xml")));
        Assert.DoesNotContain("Colour", File.ReadAllText(Path.Combine(_dir, "app.xml")));
    }

    [Fact]
    public void AMalformedFileIsReadAsUnsetAndNotOverwritten()
    {
        var user = Property("Colour", new UserScopedSettingAttribute());
        var path = Path.Combine(_dir, "user.xml");
        Directory.CreateDirectory(_dir);
        // An unclosed document makes the file malformed XML.
        File.WriteAllText(path, "<settings><userSettings>");
        var values = new SettingsPropertyValueCollection();
        values.Add(new SettingsPropertyValue(user) { PropertyValue = "blue", IsDirty = true });

        NewProvider().SetPropertyValues(new SettingsContext(), values);
        var read = NewProvider().GetPropertyValues(new SettingsContext(), new SettingsPropertyCollection { user });

        // Saving leaves the damaged file untouched, and reading still yields an entry for the
        // property instead of failing.
        Assert.Equal("<settings><userSettings>", File.ReadAllText(path));
        Assert.NotNull(read["Colour"]);
    }

    // Mono serializes a null string as null only when it is serialized as XML.
    [Fact]
    public void ANullValueIsSavedToAFileNamedWithoutAFolder()
    {
        var user = Property("Colour", new UserScopedSettingAttribute());
        user.SerializeAs = SettingsSerializeAs.Xml;
        var values = new SettingsPropertyValueCollection();
        values.Add(new SettingsPropertyValue(user) { PropertyValue = null, IsDirty = true });
        var provider = NewProvider();
        var name = "settings-" + Guid.NewGuid().ToString("N") + ".xml";
        // A bare file name has no folder part, so the file lands in the process's current
        // directory, which Dispose does not clean; the finally block deletes it.
        provider.UserFilePath(name);
        try
        {
            provider.SetPropertyValues(new SettingsContext(), values);
            // The property name in the file shows the null value was written as an entry rather
            // than skipped.
            Assert.Contains("Colour", File.ReadAllText(name));
        }
        finally
        {
            File.Delete(name);
        }
    }

    [Fact]
    public void UnchangedValueIsNotWritten()
    {
        var user = Property("Colour", new UserScopedSettingAttribute());
        var values = new SettingsPropertyValueCollection();
        // IsDirty false marks the value unchanged, so it must not be saved and a fresh read finds
        // no serialized value.
        values.Add(new SettingsPropertyValue(user) { PropertyValue = "blue", IsDirty = false });

        NewProvider().SetPropertyValues(new SettingsContext(), values);
        var read = NewProvider().GetPropertyValues(new SettingsContext(), new SettingsPropertyCollection { user });

        Assert.Null(read["Colour"].SerializedValue);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SettingWithBothScopesOrNeitherThrows(bool both)
    {
        var property = both
            ? Property("Odd", new UserScopedSettingAttribute(), new ApplicationScopedSettingAttribute())
            : Property("Odd");
        var values = new SettingsPropertyValueCollection();
        values.Add(new SettingsPropertyValue(property) { PropertyValue = "x", IsDirty = true });
        var provider = NewProvider();

        // A property needs exactly one of the two scope attributes; both saving and loading must
        // throw, whatever the exception type.
        Assert.ThrowsAny<Exception>(() => provider.SetPropertyValues(new SettingsContext(), values));
        Assert.ThrowsAny<Exception>(() => provider.GetPropertyValues(new SettingsContext(), new SettingsPropertyCollection { property }));
    }
}
