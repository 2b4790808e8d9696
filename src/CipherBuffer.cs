/// <summary>
/// Streams data through a block transform. It keeps current and next blocks sized to the
/// transform's block size, along with buffering and direction state.
/// </summary>
internal sealed class CipherBuffer : CipherBase4, IStreamProcessor
{
    private readonly BlockTransformBase _transform;
    private readonly int _blockSize;
    private byte[] _buffer;
    private int _bufferOffset;
    private byte[] _output;
    private bool _forEncryption;
    private int _position;
    private byte[] _block;
    private byte[] _nextBlock;

    public CipherBuffer(BlockTransformBase transform)
    {
        _transform = transform;
        _blockSize = transform.GetBlockSize();
        _block = new byte[_blockSize];
        _nextBlock = new byte[_blockSize];
    }
}
