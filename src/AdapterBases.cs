/// <summary>
/// Bases of the fixed-size adapters, digests and settings; nothing calls their subclasses, so each
/// holds only the constructor its subclasses call.
/// </summary>
internal abstract class AdapterBaseA
{
    protected AdapterBaseA(BlockSize blockSize)
    {
    }
}

internal abstract class AdapterBaseB
{
    protected AdapterBaseB(BlockSize blockSize)
    {
    }
}

internal abstract class AdapterBaseC
{
    protected AdapterBaseC(BlockSize blockSize)
    {
    }
}

internal abstract class ScaledAdapterBase
{
    protected ScaledAdapterBase(BlockSize blockSize)
    {
    }
}

internal abstract class DigestBaseA
{
    protected DigestBaseA(BlockSize blockSize)
    {
    }
}

internal abstract class DigestBaseB
{
    protected DigestBaseB(BlockSize blockSize)
    {
    }
}

internal abstract class DigestBaseC
{
    protected DigestBaseC(BlockSize blockSize)
    {
    }
}

internal abstract class DigestBaseD
{
    protected DigestBaseD(BlockSize blockSize)
    {
    }
}

internal abstract class PresetHashBase
{
    protected PresetHashBase(HashPreset preset)
    {
    }
}

internal abstract class StorageSettingsBase
{
    protected StorageSettingsBase(BlockSize blockSize)
    {
    }
}
