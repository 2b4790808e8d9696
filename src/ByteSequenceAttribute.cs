using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

[System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue | System.AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
[Marker]
internal sealed class ByteSequenceAttribute : System.Attribute
{
    public readonly byte[] Data;

    public ByteSequenceAttribute(byte value)
    {
        // A single byte is wrapped in a one-element array, so Data is never null for this
        // overload.
        Data = new byte[]
        {
            value
        };
    }

    public ByteSequenceAttribute(byte[] values)
    {
        // The caller's array is stored as is, not copied, so later writes to it change Data.
        Data = values;
    }
}
