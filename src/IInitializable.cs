/// <summary>
/// One-time setup hook with no arguments and no result.
/// </summary>
internal interface IInitializable
{
	void Initialize();
}
