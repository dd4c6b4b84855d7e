using System.Threading.Tasks;

/// <summary>
/// Handed to the work of a run: the work waits on it, so a pause takes effect there.
/// </summary>
public sealed class TaskProgressReporter
{
    private readonly TaskController controller;

    public TaskProgressReporter(TaskController controller)
    {
        this.controller = controller;
    }

    /// <summary>
    /// Completes at once while not paused, otherwise once the task is resumed.
    /// </summary>
    public Task WaitWhilePausedAsync()
    {
        return controller.ResumeAsync();
    }
}
