/*
 * Keeps its own Clone of the key, so later changes to the caller's array do not reach it. A null
 * key throws ArgumentNullException.
 */
#pragma warning disable

using System;

internal sealed partial class ImmutableBytes
    : ICipher
{
    private readonly byte[] key;

    private bool initialized;
    private ParameterSet parameters;
    private KeyBlobHolder keyBlob;

    private readonly IByteStream stream = StreamFactory.Create();

    public ImmutableBytes(byte[] key)
    {
        if (key == null)
            throw new ArgumentNullException(paramName: StringTable.Get(2071062390));
        this.key = (byte[])key.Clone();
    }
}
