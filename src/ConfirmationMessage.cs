using System;

/// <summary>
/// Base of the file requests: the message is the dialog's filter and the delay its filter index.
/// </summary>
internal abstract class FileDialogRequest<TResult>
{
    private string _message;
    private int _delay;
    private Action<TResult> _callback;

    public string Title { get; set; }

    public string GetMessage()
    {
        return _message;
    }

    public void SetMessage(string message)
    {
        _message = message;
    }

    public int GetDelay()
    {
        return _delay;
    }

    public void SetDelay(int delay)
    {
        _delay = delay;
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
/// Asks for files to open; cancelable allows several files.
/// </summary>
internal sealed class ConfirmationMessage : FileDialogRequest<ConfirmationResult>
{
    private bool _isCancelable;

    public bool GetIsCancelable()
    {
        return _isCancelable;
    }

    public void SetIsCancelable(bool isCancelable)
    {
        _isCancelable = isCancelable;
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
