/*
 * Defines a public three-member outcome enum and an internal two-member measure enum.
 */
namespace App.TransitionViews
{
	public enum OperationOutcome
	{
		Success,
		Failure,
		Error
	}

	internal enum ContentMeasure
	{
		Size,
		Content
	}
}
