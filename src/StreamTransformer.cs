internal sealed class StreamTransformer
{
    /// <summary>
    /// 用于读取操作的缓冲区.
    /// </summary>
    private readonly ReadBuffer readBuffer = new();

    private readonly WriteState firstWriteState = new();

    private readonly WriteState secondWriteState = new();

    private readonly SecureChannelBase channel;

    /// <summary>
    /// 流.
    /// </summary>
    private readonly System.IO.Stream input;

    /// <summary>
    /// 流.
    /// </summary>
    private readonly System.IO.Stream output;

    /// <summary>
    /// 秘钥.
    /// </summary>
    private CipherBase readCipher;

    /// <summary>
    /// 秘钥.
    /// </summary>
    private CipherBase writeCipher;

    /// <summary>
    /// Pending ciphers start as None until new ones are staged.
    /// </summary>
    private CipherBase pendingReadCipher = CipherDefaults.None;

    private CipherBase pendingWriteCipher = CipherDefaults.None;

    private Identifier2 identifier;

    private bool completed;

    /// <summary>
    /// Both directions start with a 16384-byte limit.
    /// </summary>
    private int readLimit = 16384;

    private int writeLimit = 16384;

    internal StreamTransformer(SecureChannelBase secureChannel, System.IO.Stream inputStream, System.IO.Stream outputStream)
    {
        channel = secureChannel;
        input = inputStream;
        output = outputStream;
    }

    private sealed class ReadBuffer
    {
        /// <summary>
        /// 缓冲区.
        /// </summary>
        internal volatile byte[] buffer;

        /// <summary>
        /// 数据长度.
        /// </summary>
        internal volatile int position;

        /// <summary>
        /// 5个字节的缓冲区.
        /// </summary>
        private readonly byte[] header = new byte[5];

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadBuffer" /> class.
        /// </summary>
        internal ReadBuffer()
        {
            // Reading starts in the fixed 5-byte header buffer, with no bytes received yet.
            buffer = header;
            position = 0;
        }
    }

    private sealed class WriteState
    {
        /// <summary>
        /// 偏移量.
        /// </summary>
        private long offset;

        private bool pending;
    }
}
