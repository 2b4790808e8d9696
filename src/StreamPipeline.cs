/// <summary>
/// Holds a counter and an archive name read once from the catalog. Its private PipelineStream
/// forwards every write to an inner stream, and on dispose it releases the inner stream, a guard
/// and three resources.
/// </summary>
internal sealed class StreamPipeline {
    private int counter;
    public static readonly string ArchiveName = Catalog2.Amqi.GetName();
    private sealed class PipelineStream : StreamBase {
        private System.IO.Stream inner;
        private Disposable firstResource;
        private Disposable secondResource;
        private Disposable thirdResource;
        private Guard2 guard;
        internal PipelineStream(System.IO.Stream inner, Disposable firstResource, Disposable secondResource, Disposable thirdResource, Guard2 guard) {
            this.inner = inner;
            this.firstResource = firstResource;
            this.secondResource = secondResource;
            this.thirdResource = thirdResource;
            this.guard = guard;
        }
        public override void Write(byte[] buffer, int offset, int count) {
            // Writes pass through unchanged, with no buffering here.
            inner.Write(buffer, offset, count);
        }
        public override void Write(System.ReadOnlySpan<byte> buffer) {
            inner.Write(buffer);
        }
        public override void WriteByte(byte value) {
            inner.WriteByte(value);
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Release runs in reverse of the constructor's argument order, and a throw from
                // one call skips the calls after it.
                inner.Dispose();
                guard.Dispose();
                thirdResource.Dispose();
                secondResource.Dispose();
                firstResource.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
