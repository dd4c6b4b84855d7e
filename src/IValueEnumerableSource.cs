/// <summary>
/// The new keyword hides the object-typed GetEnumerator with a typed one.
/// </summary>
internal interface IValueEnumerableSource<T0> : IValueEnumerable
{
	new IValueEnumerator<T0> GetEnumerator();
}
