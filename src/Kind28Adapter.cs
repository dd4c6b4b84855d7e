/*
 * Adapter on AdapterBaseA, fixed to the BlockSize.Size28 block size.
 */
using System.Runtime.CompilerServices;

internal sealed class Kind28Adapter : AdapterBaseA
{
    public Kind28Adapter()
        : base(BlockSize.Size28)
    {
    }
}
