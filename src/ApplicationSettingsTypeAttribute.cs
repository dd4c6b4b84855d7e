using System;

/// <summary>
/// Names the ITextProvider type that tells a settings provider where its files are.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class ApplicationSettingsTypeAttribute : Attribute
{
    private readonly Type _settingsType;

    public ApplicationSettingsTypeAttribute(Type settingsType)
    {
        _settingsType = settingsType;
    }

    public Type SettingsTypeClass()
    {
        return _settingsType;
    }
}
