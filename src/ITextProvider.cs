/// <summary>
/// IsEmpty is a separate query from the strings it exposes.
/// </summary>
internal interface ITextProvider
{
	string GetTitle();

	string GetMessage();

	bool IsEmpty();

	string GetDescription();

	string GetLabel();
}
