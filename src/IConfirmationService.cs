/*
 * Extends MVVM Light's IDialogService with an async confirmation that takes six strings and a
 * nullable-result callback.
 */
using System;
using System.Threading.Tasks;

internal interface IConfirmationService : GalaSoft.MvvmLight.Views.IDialogService
{
	Task<DialogResult2?> ShowConfirmation(string title, string verificationText, string introText, string button1Text, string button2Text, string heading, Action<DialogResult2?> execute);
}
