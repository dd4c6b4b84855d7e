/*
 * Declares a single Navigate method that takes a System.Uri.
 */
using System;

internal interface INavigator
{
	void Navigate(Uri uri);
}
