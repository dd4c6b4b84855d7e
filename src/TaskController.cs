using System;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// All state is read and changed under syncRoot, and tasks are completed outside the lock.
/// </summary>
public sealed class TaskController
{
	private bool isPaused;
	private SynchronizationContext pauseContext;
	private TaskCompletionSource<bool> pauseCompletion;
	private SynchronizationContext resumeContext;
	private TaskCompletionSource<bool> resumeCompletion;
	private readonly object syncRoot = new object();
	public TaskController()
	{
	}

	/// <summary>
	/// Shared finished task, returned when there is no need to wait.
	/// </summary>
	internal static readonly Task CompletedTask =
		Task.FromResult(false);

	public TaskProgressReporter GetWaiter()
	{
		return new TaskProgressReporter(this);
	}

	public bool IsPaused
	{
		get { lock (syncRoot) { return isPaused; } }
	}

	/// <summary>
	/// No-op when not paused.
	/// </summary>
	public void Resume()
	{
		TaskCompletionSource<bool> resumeSetTaskToSet = null;
		SynchronizationContext resumeCtxToSetResult = null;
		lock (syncRoot)
		{
			resumeSetTaskToSet = resumeCompletion;
			resumeCtxToSetResult = resumeContext;
			resumeCompletion = null;
			resumeContext = null;

			if (!isPaused)
				return;

			isPaused = false;
		}

		// Complete the task while not holding the lock
		if (resumeSetTaskToSet != null)
		{
			Dispatch(() => resumeSetTaskToSet.TrySetResult(true), resumeCtxToSetResult);
		}
	}

	public Task PauseAsync()
	{
		Task taskReturn = null;

		lock (syncRoot)
		{
			// Once a worker waits, the pause has taken effect and its task is already completed.
			if (isPaused)
				return pauseCompletion?.Task ?? CompletedTask;

			isPaused = true;
			pauseContext = SynchronizationContext.Current;
			pauseCompletion = new TaskCompletionSource<bool>();
			taskReturn = pauseCompletion.Task;
			// A new pause drops any earlier resume waiter.
			resumeCompletion = null;
			resumeContext = null;
		}
		return taskReturn;
	}

	/// <summary>
	/// Gets a task that does not complete until the operation gate is unpaused.
	/// </summary>
	internal Task ResumeAsync()
	{
		Task resultTask = CompletedTask;

		TaskCompletionSource<bool> pauseSetTaskToSet = null;
		SynchronizationContext pauseCtxToSetResult = null;

		lock (syncRoot)
		{
			if (!isPaused)
				return CompletedTask;

			resumeContext = SynchronizationContext.Current;
			resumeCompletion = new TaskCompletionSource<bool>();
			resultTask = resumeCompletion.Task;
			// The pause task completes only once a worker waits, which shows the pause has taken
			// effect.
			pauseSetTaskToSet = pauseCompletion;
			pauseCtxToSetResult = pauseContext;
			pauseCompletion = null;
			pauseContext = null;
		}

		// Complete the task while not holding the lock
		if (pauseSetTaskToSet != null)
		{
			// Posted to the context captured by PauseAsync, or started as a new task when there
			// was none, so continuations do not run inline here.
			Dispatch(() => pauseSetTaskToSet.TrySetResult(true), pauseCtxToSetResult);
		}

		return resultTask;
	}

	private static void Dispatch(Action action, SynchronizationContext ctx)
	{
		if (ctx == null)
			Task.Factory.StartNew(action);
		else
			ctx.Post(state => ((Action)state)(), action);
	}
}
