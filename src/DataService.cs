using System;
using System.Threading.Tasks;
using System.Windows;

/// <summary>
/// The dialogs of the view models, over WPF's MessageBox.
/// </summary>
internal sealed class DataService : IConfirmationService
{
    public Task ShowError(string message, string title, string buttonText, Action afterHideCallback)
    {
        MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
        afterHideCallback?.Invoke();
        return Task.FromResult(true);
    }

    public Task ShowError(Exception error, string title, string buttonText, Action afterHideCallback)
    {
        return ShowError(error.Message, title, buttonText, afterHideCallback);
    }

    public Task ShowMessage(string message, string title)
    {
        return ShowMessageBox(message, title);
    }

    public Task ShowMessage(string message, string title, string buttonText, Action afterHideCallback)
    {
        MessageBox.Show(message, title);
        afterHideCallback?.Invoke();
        return Task.FromResult(true);
    }

    public Task<bool> ShowMessage(string message, string title, string buttonConfirmText, string buttonCancelText, Action<bool> afterHideCallback)
    {
        bool confirmed = MessageBox.Show(message, title, MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        afterHideCallback?.Invoke(confirmed);
        return Task.FromResult(confirmed);
    }

    public Task ShowMessageBox(string message, string title)
    {
        MessageBox.Show(message, title);
        return Task.FromResult(true);
    }

    /// <summary>
    /// Yes stands for the first button and No for the second; a dismissed box answers null.
    /// </summary>
    public Task<DialogResult2?> ShowConfirmation(string title, string verificationText, string introText,
        string button1Text, string button2Text, string heading, Action<DialogResult2?> execute)
    {
        string text = string.Join(Environment.NewLine + Environment.NewLine, heading, introText, verificationText,
            "Yes: " + button1Text + Environment.NewLine + "No: " + button2Text);
        DialogResult2? result = null;
        switch (MessageBox.Show(text, title, MessageBoxButton.YesNoCancel))
        {
            case MessageBoxResult.Yes:
                result = DialogResult2.Button1;
                break;
            case MessageBoxResult.No:
                result = DialogResult2.Button2;
                break;
        }
        execute?.Invoke(result);
        return Task.FromResult(result);
    }
}
