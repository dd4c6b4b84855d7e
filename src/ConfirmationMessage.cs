using System;

/// <summary>
/// Asks for files to open: the message is the dialog's filter, the delay its filter index, and
/// cancelable allows several files.
/// </summary>
internal sealed class ConfirmationMessage
{
    private bool _isCancelable;
    private string _message;
    private int _delay;
    private Action<ConfirmationResult> _callback;

    public string Title { get; set; }

    public bool GetIsCancelable()
    {
        return _isCancelable;
    }

    public void SetIsCancelable(bool isCancelable)
    {
        _isCancelable = isCancelable;
    }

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

    public Action<ConfirmationResult> GetCallback()
    {
        return _callback;
    }

    public void SetCallback(Action<ConfirmationResult> callback)
    {
        _callback = callback;
    }
}

/// <summary>
/// Asks for a file to save: the message is the dialog's filter and the delay its filter index.
/// </summary>
internal sealed class SaveFileRequest
{
    private string _message;
    private int _delay;
    private Action<SaveFileResult> _callback;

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

    public Action<SaveFileResult> GetCallback()
    {
        return _callback;
    }

    public void SetCallback(Action<SaveFileResult> callback)
    {
        _callback = callback;
    }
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
