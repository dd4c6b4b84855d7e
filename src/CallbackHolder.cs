/*
 * Holds a title and one callback taking a NotificationResult; each SetCallback call replaces the
 * previous callback, and nothing here invokes it.
 */
using System;
using System.Windows;

internal sealed class CallbackHolder
{
    private string _title;
    private Action<NotificationResult> _callback;

    public string Title
    {
        get { return _title; }
        set { _title = value; }
    }

    /// <summary>
    /// Returns null until SetCallback has been called, so callers should check before invoking.
    /// </summary>
    public Action<NotificationResult> GetCallback()
    {
        return _callback;
    }

    public void SetCallback(Action<NotificationResult> callback)
    {
        _callback = callback;
    }
}
