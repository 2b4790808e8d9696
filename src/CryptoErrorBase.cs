using System;
using System.Runtime.Serialization;

/// <summary>
/// Base of the exceptions that the crypto code throws.
/// </summary>
[Serializable]
internal class CryptoErrorBase : Exception
{
    public CryptoErrorBase()
    {
    }

    public CryptoErrorBase(string message) : base(message)
    {
    }

    public CryptoErrorBase(string message, Exception innerException) : base(message, innerException)
    {
    }

    protected CryptoErrorBase(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
}
