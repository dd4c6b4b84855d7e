/// <summary>
/// Descriptor fixed to BlockSize.Size16.
/// </summary>
sealed class DefaultTaskDescriptor : AdapterBaseB
{
    public DefaultTaskDescriptor()
        : base(BlockSize.Size16) { }
}
