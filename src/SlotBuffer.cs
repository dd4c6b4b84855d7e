internal abstract partial class SlotBuffer : SizedBufferBase, ISlotSource, IBufferReader, IBufferWriter, IValueWriter
{
    protected readonly uint[] doubleSlots;
    protected int cursor;
    protected uint[] spareSlots;

    public SlotBuffer(BlockSize blockSize, int capacity) : base((int)blockSize, capacity, -1)
    {
        // Two uint entries per slot, so the array is twice the slot count from GetBlockSize().
        doubleSlots = new uint[GetBlockSize() * 2];
        // Flush runs after the array exists so it can reset the cursor and slot state.
        Flush();
    }
}
