/// <summary>
/// Each call is expected to hand back an OperationOutcome.
/// </summary>
internal interface IResultFactory
{
	App.TransitionViews.OperationOutcome CreateResult();
}
