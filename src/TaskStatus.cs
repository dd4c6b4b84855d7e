/// <summary>
/// Where BackgroundTaskViewModel's task stands.
/// </summary>
public enum TaskStatus
{
    Idle,
    Running,
    Paused
}
