/*
 * Adapter on AdapterBaseB, fixed to the BlockSize.Size28 block size.
 */
using System.Runtime.CompilerServices;

internal sealed class Kind28SecondAdapter : AdapterBaseB
{
    public Kind28SecondAdapter()
        : base(BlockSize.Size28)
    {
    }
}
