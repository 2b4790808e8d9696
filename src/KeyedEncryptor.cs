/*
 * Sets up an encryptor from a sink that must have a provider. It reads key bytes from that
 * provider under a decoded name, builds a byte stream over the same provider, and stores the
 * on/off option.
 */
using System;
internal sealed class KeyedEncryptor : ICipher
{
    private readonly Sink sink;

    private readonly byte[] keyData;

    private readonly IByteStream byteStream;

    private readonly bool enabled;

    private readonly PoolHandle pool = PoolSettings.Create();

    private byte[] buffer;

    private Owner2 owner;

    private CipherSchedule schedule;

    private PoolSettings poolSettings;

    /// <summary>
    /// 初始化 <see cref="KeyedEncryptor"/> 类的新实例.
    /// </summary>
    /// <param name="target"> 目标. </param>
    /// <param name="option"> 开关. </param>
    public KeyedEncryptor(Sink target, bool option)
    {
        if (target == null)
        {
            throw new ArgumentNullException(StringTable.Decode(2071061499));
        }

        // GetProvider is called again for the key bytes and for the stream, so it must keep
        // returning a non-null provider after this check.
        if (target.GetProvider() == null)
        {
            throw new ArgumentException(StringTable.Decode(2071061494), StringTable.Decode(2071061398));
        }

        sink = target;
        keyData = target.GetProvider().GetBytes(StringTable.Decode(2071181369));
        byteStream = ByteStreamFactory.Create(target.GetProvider());
        enabled = option;
    }
}
