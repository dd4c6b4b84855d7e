/// <summary>
/// Gets and sets a string prefix and a string list separately.
/// </summary>
internal interface IListStore
{
	string GetPrefix();

	System.Collections.Generic.List<string> GetItems();

	void SetPrefix(string value);

	void SetItems(System.Collections.Generic.List<string> value);
}
