using System;

/// <summary>
/// Base of the file requests: the dialog's filter and filter index, and the callback for its answer.
/// </summary>
internal abstract class FileDialogRequest<TResult>
{
    private string _filter;
    private int _filterIndex;
    private Action<TResult> _callback;

    public string Title { get; set; }

    public string GetFilter()
    {
        return _filter;
    }

    public void SetFilter(string filter)
    {
        _filter = filter;
    }

    public int GetFilterIndex()
    {
        return _filterIndex;
    }

    public void SetFilterIndex(int filterIndex)
    {
        _filterIndex = filterIndex;
    }

    public Action<TResult> GetCallback()
    {
        return _callback;
    }

    public void SetCallback(Action<TResult> callback)
    {
        _callback = callback;
    }
}

/// <summary>
/// Asks for files to open; multiselect allows several files.
/// </summary>
internal sealed class ConfirmationMessage : FileDialogRequest<ConfirmationResult>
{
    private bool _multiselect;

    public bool GetMultiselect()
    {
        return _multiselect;
    }

    public void SetMultiselect(bool multiselect)
    {
        _multiselect = multiselect;
    }
}

/// <summary>
/// Asks for a file to save.
/// </summary>
internal sealed class SaveFileRequest : FileDialogRequest<SaveFileResult>
{
}

/// <summary>
/// Asks for a folder.
/// </summary>
internal sealed class ChoiceMessage
{
    private bool _isCancelable;
    private Action<ChoiceResult> _callback;

    public string Title { get; set; }

    public bool GetIsCancelable()
    {
        return _isCancelable;
    }

    public void SetIsCancelable(bool isCancelable)
    {
        _isCancelable = isCancelable;
    }

    public Action<ChoiceResult> GetCallback()
    {
        return _callback;
    }

    public void SetCallback(Action<ChoiceResult> callback)
    {
        _callback = callback;
    }
}
