using System.Collections.Generic;

internal sealed class PacketBuffer : BlockBuffer
{
    private readonly int blockSize;
    public PacketBuffer(IBlockCipher2 cipher)
    {
        // Only these two source types are accepted. The cipher must also derive from
        // TableCipherBase, or the cast below throws InvalidCastException.
        if (!(cipher is BlockBuffer4) && !(cipher is DelegatingSource))
        {
            throw new System.ArgumentException(StringTable.Get(2071046756));
        }
        stream = cipher;
        blockSize = ((TableCipherBase)cipher).GetBlockSize();
        // Holds two blocks. For example, a 16-byte block gives a 32-byte buffer.
        buffer = new byte[blockSize * 2];
        position = 0;
    }
}
