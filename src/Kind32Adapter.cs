/*
 * Adapter on ScaledAdapterBase, passing the raw value 32 cast to BlockSize.
 */
using System.Runtime.CompilerServices;

internal sealed class Kind32Adapter : ScaledAdapterBase
{
    public Kind32Adapter()
        : base((BlockSize)32)
    {
    }
}
