/// <summary>
/// Each call is expected to hand back an OperationResult.
/// </summary>
internal interface IResultFactory
{
	OperationResult CreateResult();
}
