/// <summary>
/// Downloads a URL into a destination stream. It returns false on a non-success HTTP status and
/// true after copying. Bodies of unknown length, bodies of 65536 bytes or less, and calls without a
/// progress reporter are copied in one step. Larger bodies are copied chunk by chunk, with a
/// percentage and size text reported after each chunk.
/// </summary>
internal static class StreamDownloader {
    internal static async System.Threading.Tasks.Task<bool> DownloadAsync(string url, System.Net.Http.HttpClient client, System.Threading.CancellationToken cancellation, Microsoft.Extensions.Logging.ILogger logger, System.IProgress<System.Tuple<int, string>> progress, System.IO.Stream destination) {
        System.Net.Http.HttpRequestMessage request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, url);
        // ResponseHeadersRead lets the call return as soon as the headers arrive, so the body is
        // read as a stream instead of being buffered first.
        using (System.Net.Http.HttpResponseMessage response = await client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellation).ConfigureAwait(false)) {
            // A failed status is not thrown. It is logged at debug level when a logger exists and
            // reported as 0 percent with the status code and name.
            if (!response.IsSuccessStatusCode) {
                if (logger != null) {
                    Microsoft.Extensions.Logging.LoggerExtensions.LogDebug(logger, string.Concat(TextTables.Get(1514952896), ((int)response.StatusCode).ToString(), TextTables.Get(1292122209), response.StatusCode.ToString()), System.Array.Empty<object>());
                }
                if (progress != null) {
                    progress.Report(new System.Tuple<int, string>(0, string.Concat(TextTables.Get(1805883653), ((int)response.StatusCode).ToString(), TextTables.Get(268048726), response.StatusCode.ToString())));
                }
                return false;
            }
            long? contentLength = response.Content.Headers.ContentLength;
            // Chunking runs only when a reporter exists and the length is known and above 65536
            // bytes; every other case takes the single copy below.
            if (progress == null || !contentLength.HasValue || contentLength.Value <= 65536L) {
                System.IO.Stream content = await response.Content.ReadAsStreamAsync(cancellation).ConfigureAwait(false);
                await content.CopyToAsync(destination);
                return true;
            }
            using (System.IO.Stream source = await response.Content.ReadAsStreamAsync(cancellation).ConfigureAwait(false)) {
                // Rent may return a larger array than requested, and the loop reads up to the full
                // buffer.Length.
                byte[] buffer = System.Buffers.ArrayPool<byte>.Shared.Rent(65536);
                int total = 0;
                int read;
                while ((read = await source.ReadAsync(buffer, 0, buffer.Length, cancellation).ConfigureAwait(false)) != 0) {
                    await destination.WriteAsync(buffer, 0, read, cancellation).ConfigureAwait(false);
                    total += read;
                    // The percentage truncates toward zero; for example, 30000 of 200000 bytes
                    // gives 15.
                    progress?.Report(new System.Tuple<int, string>((int)((double)total / (double)contentLength.Value * 100d), string.Concat(TextTables.Get(1336109914), SizeFormatter.Format((long)total, TextTables.Get(42610822)), TextTables.Get(1920829681), SizeFormatter.Format(contentLength.Value, TextTables.Get(2084707597)))));
                }
                System.Buffers.ArrayPool<byte>.Shared.Return(buffer, false);
            }
            return true;
        }
    }
}
