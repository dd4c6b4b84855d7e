/// <summary>
/// The typed enumerator: GetCurrent returns T.
/// </summary>
internal interface IValueEnumerator<T> : IValueEnumerator2
{
	new T GetCurrent();
}
