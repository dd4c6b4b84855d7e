/// <summary>
/// Extends IValueWriter with raw byte reads and writes and a nullable length.
/// </summary>
internal interface IBinaryBuffer : IValueWriter
{
	byte[] ReadBytes();

	void WriteBytes(byte[] bytes);

	int? GetLength();
}
