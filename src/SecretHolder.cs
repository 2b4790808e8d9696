/*
 * Owns a SecureString created up front. Dispose releases it and then clears the field.
 */
using System;
using System.Security;

internal sealed class SecretHolder : IByteReader, IDisposable
{
    private SecureString _secret = new SecureString();

    public SecretHolder()
    {
    }

    public void Dispose()
    {
        _secret.Dispose();
        _secret = null;
    }
}
