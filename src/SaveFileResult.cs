public sealed class SaveFileResult
{
    private string text;
    public SaveFileResult() { }

    public string GetText()
    {
        return text;
    }

    public void SetText(string value)
    {
        text = value;
    }
}
