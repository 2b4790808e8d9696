internal static partial class AsyncStreamHelper {
    internal static async System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<ConfigKey, object>> ReadBufferedAsync(System.IO.Stream source, long? bufferLength) {
        // A null length gives an initial capacity of 0; the stream still grows as data is copied.
        using (System.IO.MemoryStream buffer = new System.IO.MemoryStream((int)bufferLength.GetValueOrDefault())) {
            await source.CopyToAsync((System.IO.Stream)buffer);
            // Rewinds after copying, otherwise ReadEntries would start at the end of the buffer
            // and find nothing.
            buffer.Position = 0L;
            return ReadEntries((System.IO.Stream)buffer);
        }
    }
    /// <summary>
    /// Every exception, cancellation included, becomes a null result, so callers must check for
    /// null rather than catch.
    /// </summary>
    internal static async System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<ConfigKey, object>> TryReadAsync(System.IO.Stream stream, long? length, System.Threading.CancellationToken cancellationToken) {
        try {
            return await ReadAsync(stream, length, cancellationToken);
        } catch {
            return null;
        }
    }
}
