/// <summary>
/// The answer to a notification.
/// </summary>
public sealed class NotificationResult
{
}

/// <summary>
/// The button chosen in a confirmation.
/// </summary>
public enum DialogResult2
{
    Button1,
    Button2
}
