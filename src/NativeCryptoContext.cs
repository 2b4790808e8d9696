/*
 * Opens a storage provider through NCryptInterop and imports the given key into it, keeping both
 * handles until Dispose releases them.
 */
using System;

#nullable disable
internal sealed partial class NativeCryptoContext : IHashCalculator, IDisposable
{
    protected NCryptInterop.ProviderHandle keyHandle;

    protected NCryptInterop.KeyHandle contextHandle;

    protected int blockSize;

    private int offset;

    private int length;

    private byte[] inputBuffer;

    private byte[] outputBuffer;

    private bool finalized;

    private static bool isAvailable = true;

    protected NativeCryptoContext(bool encrypting, ekt key)
    {
        if (key == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071178856));
        }

        // The key size, read through bmds().bkka(), sets the block size and feeds the azww and
        // azwx setup before any native call is made.
        int keySize = key.bmds().bkka();
        blockSize = bnnk(keySize);
        azww(azww(keySize, encrypting));
        azwx(azwx(keySize, encrypting));
        // Each native status passes through ThrowIfFailed before the next step runs, so the key
        // blob is built only after the provider has opened.
        NCryptInterop.ThrowIfFailed(NCryptInterop.OpenStorageProvider(out keyHandle, StringTable.vqk(2071178777), 0u));
        byte[] keyBlob = __n66f5613b2ddec6610fc9884c(key, out string blobType);
        NCryptInterop.ThrowIfFailed(NCryptInterop.ImportKey(keyHandle, IntPtr.Zero, blobType, IntPtr.Zero, out contextHandle, keyBlob, keyBlob.Length, 64u));
    }

    /// <summary>
    /// Each handle is set to null after it is disposed, so calling Dispose again does nothing.
    /// </summary>
    public void Dispose()
    {
        if (keyHandle != null)
        {
            keyHandle.Dispose();
            keyHandle = null;
        }

        if (contextHandle != null)
        {
            contextHandle.Dispose();
            contextHandle = null;
        }
    }
}
