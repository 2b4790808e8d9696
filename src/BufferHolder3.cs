/*
 * Holds a private in-memory stream; only the class itself can create instances.
 */
using System.IO;

internal sealed class BufferHolder3 {

    private readonly MemoryStream _buffer = new MemoryStream();

    private BufferHolder3() {
    }
}
