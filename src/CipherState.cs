/// <summary>
/// Per-cipher working state: the seed's first block as the initial value, block-sized scratch and
/// output buffers, a definition, and a counter starting at 1.
/// </summary>
internal sealed class CipherState {
    private readonly TableCipherBase cipher;
    private readonly Definition definition;
    private readonly byte[] initialValue;
    private readonly byte[] block;
    private readonly byte[] output;
    private byte[] pending;
    private long counter;
    internal CipherState(TableCipherBase cipher, byte[] seed, Definition definition) {
        counter = 1L;
        this.cipher = cipher;
        this.definition = definition;
        initialValue = new byte[cipher.GetBlockSize()];
        // Only one block of the seed is copied, and a shorter seed makes Array.Copy throw.
        System.Array.Copy(seed, 0, initialValue, 0, initialValue.Length);
        block = new byte[cipher.GetBlockSize()];
        output = new byte[cipher.GetBlockSize()];
    }
}
