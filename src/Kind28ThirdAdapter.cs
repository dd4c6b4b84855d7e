/*
 * Adapter on AdapterBaseC, fixed to the BlockSize.Size28 block size.
 */
using System.Runtime.CompilerServices;

internal sealed class Kind28ThirdAdapter : AdapterBaseC
{
    public Kind28ThirdAdapter()
        : base(BlockSize.Size28)
    {
    }
}
