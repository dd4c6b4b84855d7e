using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.TransitionViews;
using GalaSoft.MvvmLight.Messaging;
using Xunit;

public class BackgroundTaskTests
{
    private sealed class Work : BackgroundTaskViewModel
    {
        public readonly TaskCompletionSource<bool> Gate = new TaskCompletionSource<bool>();
        public readonly TaskCompletionSource<Task> Waiting = new TaskCompletionSource<Task>();
        public readonly TaskCompletionSource<bool> Passed = new TaskCompletionSource<bool>();
        public CancellationToken Token;
        public bool Fail;
        public int Runs;

        public void SetStatus(TaskStatus value)
        {
            Status = value;
        }

        public void Confirm(string title, bool multiselect, string filter, int filterIndex,
            Action<ConfirmationResult> execute)
        {
            ShowConfirmation(title, multiselect, filter, filterIndex, execute);
        }

        public void Save(string title, string filter, int filterIndex, Action<SaveFileResult> execute)
        {
            ShowSaveFile(title, filter, filterIndex, execute);
        }

        public void Choose(string title, bool isCancelable, Action<ChoiceResult> execute)
        {
            ShowChoice(title, isCancelable, execute);
        }

        protected override void EnsureNoErrors()
        {
            base.EnsureNoErrors();
            if (Fail)
            {
                HasErrors = true;
            }
        }

        protected override async void RunWorkAsync(object parameter, CancellationToken cancellationToken,
            TaskProgressReporter reporter)
        {
            Runs++;
            Token = cancellationToken;
            Status = TaskStatus.Running;
            await Gate.Task;
            var wait = reporter.WaitWhilePausedAsync();
            Waiting.SetResult(wait);
            await wait;
            Passed.SetResult(true);
        }
    }

    private static async Task Within(Task task)
    {
        Assert.Same(task, await Task.WhenAny(task, Task.Delay(5000)));
        await task;
    }

    private static async Task<Work> PausedRun()
    {
        var model = new Work();
        model.RunCommand.Execute(null);
        model.PauseCommand.Execute(null);
        model.Gate.SetResult(true);
        await Within(model.Waiting.Task);
        Assert.False(model.Waiting.Task.Result.IsCompleted);
        return model;
    }

    [Fact]
    public async Task PauseHoldsTheRunUntilResume()
    {
        var model = await PausedRun();
        model.ResumeCommand.Execute(null);
        await Within(model.Passed.Task);
    }

    [Fact]
    public async Task CancelCancelsTheTokenAndLetsAPausedRunGo()
    {
        var model = await PausedRun();
        model.CancelCommand.Execute(null);
        Assert.True(model.Token.IsCancellationRequested);
        await Within(model.Passed.Task);
    }

    [Fact]
    public void ARunWithErrorsStartsNothing()
    {
        var model = new Work { Fail = true };
        model.RunCommand.Execute(null);
        Assert.True(model.HasErrors);
        Assert.Equal(0, model.Runs);
    }

    [Fact]
    public void ResetIsIgnoredWhileRunningAndIdlesAPausedModel()
    {
        Func<TaskStatus, Work> reset = status =>
        {
            var model = new Work();
            model.SetStatus(status);
            model.PercentDone = 40;
            model.CurrentResultKind = OperationOutcome.Failure;
            model.CurrentResultError = "disk full";
            model.ResetCommand.Execute(null);
            return model;
        };

        var running = reset(TaskStatus.Running);
        Assert.Equal(TaskStatus.Running, running.Status);
        Assert.Equal(40, running.PercentDone);
        Assert.Equal(OperationOutcome.Failure, running.CurrentResultKind);

        var paused = reset(TaskStatus.Paused);
        Assert.Equal(TaskStatus.Idle, paused.Status);
        Assert.Null(paused.PercentDone);
        Assert.Null(paused.CurrentResultKind);
        Assert.Null(paused.CurrentResultError);
    }

    [Fact]
    public void StatusAndResultKindRaiseTheirChanges()
    {
        var model = new Work();
        var raised = new List<string>();
        model.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
        model.SetStatus(TaskStatus.Paused);
        model.SetStatus(TaskStatus.Paused);
        model.CurrentResultKind = OperationOutcome.Success;
        model.CurrentResultError = "disk full";
        Assert.Equal(new[] { "CurrentResultError", "CurrentResultKind", "IsBusy", "IsIdle", "IsPaused", "IsRunning", "Status" },
            raised.OrderBy(name => name, StringComparer.Ordinal));
    }

    [Fact]
    public void ShowConfirmationSendsItsValuesAndHandsTheCallbackBack()
    {
        ConfirmationMessage sent = null;
        ConfirmationResult received = null;
        Messenger.Default.Register<ConfirmationMessage>(this, message => sent = message, true);
        try
        {
            new Work().Confirm("Open", true, "Text|*.txt", 2, result => received = result);
        }
        finally
        {
            Messenger.Default.Unregister<ConfirmationMessage>(this);
        }

        Assert.Equal("Open", sent.Title);
        Assert.True(sent.GetMultiselect());
        Assert.Equal("Text|*.txt", sent.GetFilter());
        Assert.Equal(2, sent.GetFilterIndex());
        var answer = new ConfirmationResult();
        sent.GetCallback()(answer);
        Assert.Same(answer, received);
    }

    [Fact]
    public async Task ShowSaveFileAndShowChoiceHandTheirAnswersBack()
    {
        SaveFileRequest request = null;
        ChoiceMessage choice = null;
        SaveFileResult saved = null;
        ChoiceResult chosen = null;
        Messenger.Default.Register<SaveFileRequest>(this, message => request = message, true);
        Messenger.Default.Register<ChoiceMessage>(this, message => choice = message, true);
        try
        {
            var model = new Work();
            model.Save("Save", "Text|*.txt", 1, result => saved = result);
            model.Choose("Folder", false, result => chosen = result);
        }
        finally
        {
            Messenger.Default.Unregister(this);
        }

        Assert.Equal(new object[] { "Save", "Text|*.txt", 1 },
            new object[] { request.Title, request.GetFilter(), request.GetFilterIndex() });
        var file = new SaveFileResult();
        file.SetText("report.txt");
        request.GetCallback()(file);
        Assert.Equal("report.txt", saved.GetText());

        Assert.Equal("Folder", choice.Title);
        Assert.False(choice.GetIsCancelable());
        var folder = new ChoiceResult();
        folder.SetFolder(await PCLStorage.FileSystem.Current.GetFolderFromPathAsync(Path.GetTempPath()));
        choice.GetCallback()(folder);
        Assert.Equal(Path.GetFullPath(Path.GetTempPath()), chosen.GetFolder().Path);
    }

    [Fact]
    public async Task PauseAsyncCompletesOnlyOnceTheWorkWaits()
    {
        var controller = new TaskController();
        var paused = controller.PauseAsync();
        Assert.NotSame(paused, await Task.WhenAny(paused, Task.Delay(100)));
        var wait = controller.GetWaiter().WaitWhilePausedAsync();
        await Within(paused);
        Assert.False(wait.IsCompleted);
        // Pausing again while the work already waits finds the pause in effect.
        await Within(controller.PauseAsync());
    }
}
