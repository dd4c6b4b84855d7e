/// <summary>
/// Five sealed classes that only fix a construction argument for their base classes: PresetHash
/// passes HashPreset.Preset4, and the digest classes pass BlockSize.Size28, Size28, Size48 or
/// Size64.
/// </summary>
internal sealed class PresetHash : PresetHashBase
{
    public PresetHash()
        : base(HashPreset.Preset4)
    {
    }
}

internal sealed class Digest28A : DigestBaseA
{
    public Digest28A()
        : base(BlockSize.Size28)
    {
    }
}

internal sealed class Digest28B : DigestBaseB
{
    public Digest28B()
        : base(BlockSize.Size28)
    {
    }
}

internal sealed class Digest48 : DigestBaseC
{
    public Digest48()
        : base(BlockSize.Size48)
    {
    }
}

internal sealed class Digest64 : DigestBaseD
{
    public Digest64()
        : base(BlockSize.Size64)
    {
    }
}
