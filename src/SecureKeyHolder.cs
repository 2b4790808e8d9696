/// <summary>
/// Holds a KeyBuffer, and nests a disposable pair of byte arrays that are passed to
/// ArrayHelper.bkyc on disposal.
/// </summary>
internal sealed class SecureKeyHolder : HolderBase
{
    private readonly KeyBuffer keyBuffer;

    public SecureKeyHolder(KeyBuffer dvProfile)
    {
        this.keyBuffer = dvProfile;
    }

    private sealed class ZeroizingBuffers : ZeroizableBase, System.IDisposable
    {
        private volatile bool disposed;

        private byte[] first;

        private byte[] second;

        public ZeroizingBuffers(byte[] rsaInverseQ, byte[] rsaQ)
        {
            this.first = rsaInverseQ;
            this.second = rsaQ;
        }

        /// <summary>
        /// The disposed flag makes a second call skip bkyc, but SuppressFinalize still runs on
        /// every call.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                ArrayHelper.bkyc(this.first);
                ArrayHelper.bkyc(this.second);
                this.disposed = true;
            }
            System.GC.SuppressFinalize(this);
        }
    }
}
