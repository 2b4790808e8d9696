using System.Collections.Generic;

internal sealed class KeyMaterial6 : ParseResult, IKeyHolder
{
    protected readonly byte[] KeyData;
    protected readonly IByteBuffer KeyHandle;
    protected readonly int Rounds;
    public KeyMaterial6(byte[] data, IByteBuffer handle, int rounds)
    {
        KeyData = ArrayHelper.Clone(data);
        KeyHandle = handle;
        Rounds = rounds;
    }
    public IByteBuffer Key
    {
        get
        {
            return KeyHandle;
        }
    }
}
