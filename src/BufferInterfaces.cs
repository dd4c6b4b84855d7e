/// <summary>
/// Marker interfaces of the block hashes; nothing calls a member of them.
/// </summary>
internal interface ISlotSource
{
}

internal interface IBufferReader
{
}

internal interface IBufferWriter
{
}
