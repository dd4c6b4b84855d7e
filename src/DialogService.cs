using System.Collections.Generic;

/// <summary>
/// Keeps a prefix and its items.
/// </summary>
internal sealed class DialogService : IListStore
{
    private string _prefix;
    private List<string> _items = new List<string>();

    public string GetPrefix()
    {
        return _prefix;
    }

    public void SetPrefix(string value)
    {
        _prefix = value;
    }

    public List<string> GetItems()
    {
        return _items;
    }

    public void SetItems(List<string> value)
    {
        _items = value;
    }
}
