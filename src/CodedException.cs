/*
 * An exception that carries an integer error code, which defaults to -1 when none is given. The
 * code survives binary serialization because it is written under a named entry and read back in
 * the serialization constructor.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
internal sealed class CodedException : CryptoErrorBase
{
    protected readonly int ErrorCode = -1;

    public CodedException()
    {
    }

    public CodedException(string message)
        : base(message)
    {
    }

    public CodedException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public CodedException(string message, Exception innerException, int errorCode)
        : base(message, innerException)
    {
        // Codes below -1 are rejected, so -1 is the lowest value.
        if (errorCode < -1)
            throw new ArgumentException(StringTable.Get(2071014796), StringTable.Get(2071014833));

        ErrorCode = errorCode;
    }

    private CodedException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        ErrorCode = info.GetInt32(StringTable.Get(2071014828));
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
        // Uses the same key the serialization constructor reads back.
        info.AddValue(StringTable.Get(2071014828), ErrorCode);
    }
}
