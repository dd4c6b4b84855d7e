/// <summary>
/// IsPortable is a separate query from the strings it exposes.
/// </summary>
internal interface ITextProvider
{
	string GetCompanyName();

	string GetApplicationName();

	bool IsPortable();

	string GetAppSettingsPath();

	string GetUserSettingsPath();
}
