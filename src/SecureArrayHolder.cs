using System;

/// <summary>
/// Clears the wrapped array when collected, keeping a sealed copy in the handle.
/// </summary>
internal sealed class SecureArrayHolder
{
    public readonly Array buffer;
    public readonly ObjectRef owner;
    public readonly PayloadBuffer bufferHandle;

    public SecureArrayHolder(Array buffer, ObjectRef owner, PayloadBuffer bufferHandle)
    {
        this.buffer = buffer;
        this.owner = owner;
        this.bufferHandle = bufferHandle;
    }

    /// <summary>
    /// The lock and the IsClosed check make sure the array is sealed and cleared only once, even if
    /// another path closes the handle.
    /// </summary>
    ~SecureArrayHolder()
    {
        lock (bufferHandle.SyncRoot)
        {
            if (bufferHandle.IsClosed)
            {
                return;
            }
            // The sealed copy is taken before the array is cleared. In the reverse order only
            // zeros would be sealed.
            bufferHandle.Payload = Providers3.Seal(buffer);
            bufferHandle.IsClosed = true;
            Array.Clear(buffer, 0, buffer.Length);
        }
    }
}
