/*
 * Holds a KeyBuffer and nests DisposableBuffer, which owns two byte arrays and passes both to
 * ArrayHelper.bkyc when it is disposed.
 */
using System;

internal sealed partial class ArtifactStore : HolderBase
{
    private KeyBuffer buffer;

    public ArtifactStore(KeyBuffer buffer)
    {
        this.buffer = buffer;
    }

    public sealed partial class DisposableBuffer : ZeroizableBase, IDisposable
    {
        /// <summary>
        /// volatile makes a write from one thread visible to reads on other threads.
        /// </summary>
        private volatile bool disposed;
        private byte[] first;
        private byte[] second;

        /// <summary>
        /// The arrays are stored as given, so the caller's own arrays are the ones later passed to
        /// bkyc.
        /// </summary>
        public DisposableBuffer(byte[] first, byte[] second)
        {
            this.first = first;
            this.second = second;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Wipes both buffers on the first call; later calls do nothing.</summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                ArrayHelper.bkyc(first);
                ArrayHelper.bkyc(second);
                disposed = true;
            }
        }
    }
}
