using System.Collections.Generic;

internal sealed class ByteAccumulator {
    private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ByteAccumulator));
    private int length;
    private int capacity;
    private List<byte> bytes = new List<byte>();
    /// <summary>
    /// Marker byte defaults to 0xFF.
    /// </summary>
    private int marker = 0xFF;
    public ByteAccumulator(int length) {
        this.length = length;
        // Capacity allows one byte more than the requested length.
        this.capacity = this.length + 1;
    }
}
