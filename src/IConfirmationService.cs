using System;
using System.Threading.Tasks;

/// <summary>
/// Extends the MVVM Light dialog service with a six-string confirmation; the callback gets the same
/// nullable result as the task.
/// </summary>
internal interface IConfirmationService : GalaSoft.MvvmLight.Views.IDialogService
{
	Task<DialogResult2?> ShowConfirmation(string p0, string p1, string p2, string p3, string p4, string p5, Action<DialogResult2?> p6);
}
