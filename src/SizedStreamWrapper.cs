internal sealed class SizedStreamWrapper {
    private readonly System.IO.Stream stream;
    private readonly int size;
    public SizedStreamWrapper(System.IO.Stream stream)
        : this(stream, DefaultBufferSize) {
    }
    public SizedStreamWrapper(System.IO.Stream stream, int size) {
        this.stream = stream;
        this.size = size;
    }
    /// <summary>
    /// 2097152 bytes, which is 2 MiB.
    /// </summary>
    public static readonly int DefaultBufferSize = 2097152;
    /// <summary>
    /// Reads the next user-attribute entry: its length (one, two or five bytes), a type byte and the
    /// data. Null at the end of the stream; an entry longer than the size limit is refused.
    /// </summary>
    public TokenKey __nf209d6e38344d91fa27e4257() {
        int first = stream.ReadByte();
        if (first < 0) {
            return null;
        }
        int length;
        bool longLength = false;
        if (first < 192) {
            length = first;
        } else if (first <= 223) {
            length = ((first - 192) << 8) + ReadRequired() + 192;
        } else if (first == 255) {
            longLength = true;
            length = (ReadRequired() << 24) | (ReadRequired() << 16) | (ReadRequired() << 8) | ReadRequired();
        } else {
            throw new System.IO.IOException();
        }
        if (length < 1 || length > size) {
            throw new System.IO.IOException();
        }
        int type = ReadRequired();
        byte[] data = new byte[length - 1];
        int done = 0;
        while (done < data.Length) {
            int n = stream.Read(data, done, data.Length - done);
            if (n <= 0) {
                throw new System.IO.EndOfStreamException();
            }
            done += n;
        }
        return new TokenKey(type, longLength, data);
    }
    private int ReadRequired() {
        int b = stream.ReadByte();
        if (b < 0) {
            throw new System.IO.EndOfStreamException();
        }
        return b;
    }
}
