internal sealed class SizedStreamWrapper {
    private readonly System.IO.Stream stream;
    private readonly int size;
    public SizedStreamWrapper(System.IO.Stream stream, int size) {
        this.stream = stream;
        this.size = size;
    }
    /// <summary>
    /// 2097152 bytes, which is 2 MiB.
    /// </summary>
    public static readonly int DefaultBufferSize = 2097152;
}
