/// <summary>
/// Passes BlockSize.Size24 to the AdapterBaseA constructor and adds nothing of its own.
/// </summary>
internal sealed class Digest24Block : AdapterBaseA {
	public Digest24Block()
		: base(BlockSize.Size24) {
	
	}
}
