/// <summary>
/// A non-generic enumerator whose items come back as object.
/// </summary>
internal interface IValueEnumerator2
{
	bool MoveNext();

	object GetCurrent();

	void Reset();
}
