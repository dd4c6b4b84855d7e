/*
 * Runs one background job at a time behind bindable commands to start, pause, resume, cancel and
 * reset it. Run calls OnBeforeRun, then EnsureNoErrors, and clears the last result. Only when
 * HasErrors stays false does it make a new cancellation source and TaskController, then pass the
 * token and the controller's waiter to the overridable RunWorkAsync. Pause, resume and cancel act
 * on those shared fields, so they do nothing until a run has started. The helpers at the end open
 * dialogs, either by sending messages with callbacks through the default Messenger or through an
 * IConfirmationService resolved from SimpleIoc.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using App.TransitionViews;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using PCLStorage;

public class BackgroundTaskViewModel : ViewModelBase
{
    /// <summary>
    /// Stays null until the first run passes the error check, which is why CancelTask tests it.
    /// Each later successful run replaces it with a new source.
    /// </summary>
    protected CancellationTokenSource cancellationSource;
    /// <summary>
    /// Replaced together with cancellationSource. RunWorkAsync receives this controller's waiter as
    /// its reporter, and PauseTask, ResumeTask and CancelTask act on the same controller.
    /// </summary>
    protected TaskController controller;

    #region Title
    string title;

    public string Title
    {
        get { return this.title; }
        // Raises no property-changed notification, so a binding keeps the value it read first.
        protected set
        {
            this.title = value;
        }
    }
    #endregion

    #region ToString
    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
        return Title;
    }
    #endregion

    #region RunCommand

    RelayCommand<object> runCommand;

    /// <summary>
    /// Gets the run command.
    /// </summary>
    public RelayCommand<object> RunCommand
    {
        get
        {
            // Built on first read and cached, so every binding shares one command instance.
            return runCommand
                ?? (runCommand = new RelayCommand<object>(parameter => ExecuteRun(parameter)));
        }
    }

    protected virtual void ExecuteRun(object parameter)
    {
        // OnBeforeRun comes before the check, so a subclass can prepare any state its
        // EnsureNoErrors override reads.
        OnBeforeRun(parameter);
        EnsureNoErrors();
        // The old result is cleared even when errors then stop the run.
        CurrentResultKind = null;
        // An override that sets HasErrors to true stops the run here and leaves the previous token
        // and controller in place.
        if (!HasErrors)
        {
            cancellationSource = new CancellationTokenSource();
            controller = new TaskController();
            // RunWorkAsync returns void, so ExecuteRun returns as soon as the work reaches its
            // first incomplete await.
            RunWorkAsync(parameter, cancellationSource.Token, controller.GetWaiter());
        }
    }
    
    /// <summary>
    /// Whether the last EnsureNoErrors found errors.
    /// </summary>
    public bool HasErrors { get; protected set; }

    /// <summary>
    /// Checks for errors before a run; a subclass extends it and sets HasErrors for what it finds.
    /// </summary>
    protected virtual void EnsureNoErrors()
    {
        // The base finds nothing, so a run always starts unless a subclass sets HasErrors after
        // this.
        HasErrors = false;
    }

    protected virtual void OnBeforeRun(object parameter)
    {}
    #endregion


    #region PauseCommand

    RelayCommand pauseCommand;

    public RelayCommand PauseCommand
    {
        get
        {
            return pauseCommand
                ?? (pauseCommand = new RelayCommand(
                    () => PauseTask()));
        }
    }

    protected void PauseTask()
    {
        // Before any run the controller is null and pausing does nothing. The IsPaused test keeps
        // an already paused controller from being paused again.
        if (controller != null)
        {
            if (!controller.IsPaused)
            {
                controller.PauseAsync();
            }
        }
    }
    #endregion

    #region ResumeCommand

    RelayCommand resumeCommand;

    public RelayCommand ResumeCommand
    {
        get
        {
            return resumeCommand
                ?? (resumeCommand = new RelayCommand(
                    () => ResumeTask()));
        }
    }

    protected void ResumeTask()
    {
        if (controller != null)
        {
            if (controller.IsPaused)
            {
                controller.Resume();
            }
        }
    }
    #endregion

    #region CancelCommand

    RelayCommand cancelCommand;

    public RelayCommand CancelCommand
    {
        get
        {
            return cancelCommand
                ?? (cancelCommand = new RelayCommand(
                    CancelTask));
        }
    }

    protected void CancelTask()
    {
        // this is cancelling the token
        if (cancellationSource != null)
        {
            cancellationSource.Cancel();
        }

        //now cancelling requires pauze to be false
        if (controller != null)
        {
            // The token is cancelled before resuming, so work that is let go after a pause already
            // sees the cancellation.
            if (controller.IsPaused)
            {
                controller.Resume();
            }
        }
    }
    #endregion

    #region ResetCommand

    RelayCommand resetCommand;

    public RelayCommand ResetCommand
    {
        get
        {
            return resetCommand
                ?? (resetCommand = new RelayCommand(
                    () => OnReset()));
        }
    }


    protected virtual void OnReset()
    {
        // Only Running blocks a reset. A Paused task passes this check and goes to Idle while its
        // controller stays paused.
        if (Status == TaskStatus.Running)
        {
            return;
        }

        ResetState();
    }

    /// <summary>
    /// Puts the model back where a new one starts: Idle, with no result.
    /// </summary>
    private void ResetState()
    {
        // Going to Idle also clears PercentDone through the Status setter.
        Status = TaskStatus.Idle;
        CurrentResultKind = null;
        CurrentResultError = null;
    }
    #endregion

    #region Status

    private TaskStatus status = TaskStatus.Idle;

    public TaskStatus Status
    {
        get
        {
            return this.status;
        }
        protected set
        {
            // Without this guard, setting the same value would still raise five notifications.
            if (this.status == value)
            {
                return;
            }

            this.status = value;
            // IsBusy, IsIdle, IsRunning and IsPaused all derive from status, so each one must be
            // raised whenever status changes.
            RaisePropertyChanged("IsBusy");
            RaisePropertyChanged("IsIdle");
            RaisePropertyChanged("IsRunning");
            RaisePropertyChanged("IsPaused");
            RaisePropertyChanged("Status");

            // Progress is cleared only on Idle. A move from Running to Paused keeps the last
            // percentage.
            if (this.status == TaskStatus.Idle)
            {
                PercentDone = null;
            }
        }
    }

    public bool IsBusy
    {
        get
        {
            // Paused counts as busy, so work that has started but is suspended still shows as in
            // progress.
            return Status == TaskStatus.Running || Status == TaskStatus.Paused;
        }
    }

    public bool IsIdle
    {
        get
        {
            return Status == TaskStatus.Idle;
        }
    }

    public bool IsRunning
    {
        get
        {
            return Status == TaskStatus.Running;
        }
    }

    public bool IsPaused
    {
        get
        {
            return Status == TaskStatus.Paused;
        }
    }

    #endregion //Status

    #region PercentageDone

    private int? percentDone;

    /// <summary>
    ///     Gets the percent done.
    /// </summary>
    public int? PercentDone
    {
        get
        {
            return this.percentDone;
        }
        set
        {
            // This is a lifted nullable comparison, so null and 0 are different values. Going from
            // null to 0 raises the notification.
            if (percentDone == value)
            {
                return;
            }

            percentDone = value;
            RaisePropertyChanged("PercentDone");
        }
    }

    #endregion

    /// <summary>
    /// The base only awaits an empty Task.Run, so a subclass must override this to do any real
    /// work.
    /// </summary>
    protected virtual async void RunWorkAsync(object parameter, CancellationToken cancellationToken, TaskProgressReporter reporter)
    {
        await Task.Run(() => { });
    }

    #region ResultActionKind
    OperationOutcome? resultActionKind;
    public OperationOutcome? CurrentResultKind
    {
        get
        {
            return this.resultActionKind;
        }
        set
        {
            // Raises a notification only on an actual change, including a change to or from null.
            if (resultActionKind != value)
            {
                resultActionKind = value;
                RaisePropertyChanged("CurrentResultKind");
            }
        }
    }
    #endregion

    #region  ResultErrorMessage
    string resultErrorMessage;

    public string CurrentResultError
    {
        get
        {
            return resultErrorMessage;
        }
        set
        {
            if (resultErrorMessage != value)
            {
                resultErrorMessage = value;
                RaisePropertyChanged("CurrentResultError");
            }
        }
    }
    #endregion

    #region ShowConfirmation
    protected void ShowConfirmation(string title, bool multiselect, string filter, int filterIndex,
        Action<ConfirmationResult> execute)
    {
        // The arguments are copied into a ConfirmationMessage that carries the callback. Whatever
        // recipient is registered for this type on the default Messenger handles it.
        var messageInstance = new ConfirmationMessage();
        messageInstance.Title = title;
        messageInstance.SetMultiselect(multiselect);
        messageInstance.SetFilter(filter);
        messageInstance.SetFilterIndex(filterIndex);
        messageInstance.SetCallback(execute);
        Messenger.Default.Send<ConfirmationMessage>(messageInstance);
    }
    #endregion

    #region ShowSaveFile
    /// <summary>
    /// Sends a SaveFileRequest and hands the user's answer to the callback as a SaveFileResult.
    /// </summary>
    protected void ShowSaveFile(string title, string filter, int filterIndex, Action<SaveFileResult> execute)
    {
        // Same pattern as ShowConfirmation, without the multiselect setting.
        var messageInstance = new SaveFileRequest();
        messageInstance.Title = title;
        messageInstance.SetFilter(filter);
        messageInstance.SetFilterIndex(filterIndex);
        messageInstance.SetCallback(execute);
        Messenger.Default.Send<SaveFileRequest>(messageInstance);
    }
    #endregion

    #region ShowChoice
    protected void ShowChoice(string title, bool isCancelable, Action<ChoiceResult> execute)
    {
        var messageInstance = new ChoiceMessage();
        messageInstance.Title = title;
        // The cancelable flag is sent along with the message for its recipient to read.
        messageInstance.SetIsCancelable(isCancelable);
        messageInstance.SetCallback(execute);
        Messenger.Default.Send<ChoiceMessage>(messageInstance);
    }
    #endregion

    #region ShowNotification
    protected void ShowNotification(string title, Action<NotificationResult> execute)
    {
        // Notifications travel as a CallbackHolder, so a recipient must be registered for that
        // type to receive them.
        var messageInstance = new CallbackHolder();
        messageInstance.Title = title;
        messageInstance.SetCallback(execute);
        Messenger.Default.Send<CallbackHolder>(messageInstance);
    }
    #endregion

    #region PromptAsync
    protected async Task<DialogResult2?> PromptAsync(string title, 
        string verificationText, string introText, string button1Text, string button2Text,
        string heading, Action<DialogResult2?> execute)
    {
        // The service is looked up in the default SimpleIoc container on every call. The callback
        // is passed to the service, and the awaited result is also returned to the caller.
        return await SimpleIoc.Default.GetInstance<IConfirmationService>().ShowConfirmation(title,
                verificationText,
                introText, button1Text, button2Text, heading, execute);
    }
    #endregion
}
