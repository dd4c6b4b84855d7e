/// <summary>
/// IValueEnumerableSource narrows GetEnumerator to a typed enumerator.
/// </summary>
internal interface IValueEnumerable
{
	IValueEnumerator2 GetEnumerator();
}
