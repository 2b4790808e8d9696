using System;

/// <summary>
/// The DER octet string and the ways it is made from bytes.
/// </summary>
internal partial class DefaultProvider : DataSource2
{
    public DefaultProvider(byte[] contents)
        : base(contents)
    {
    }

    public static DefaultProvider Create(byte[] contents)
    {
        return new DefaultProvider(contents);
    }

    /// <summary>
    /// Null stays null.
    /// </summary>
    public static DefaultProvider FromBytes(byte[] contents)
    {
        return contents == null ? null : new DefaultProvider(contents);
    }

    /// <summary>
    /// The bytes as an unsigned big-endian number: leading zero bytes are dropped, one zero byte
    /// stays for zero.
    /// </summary>
    public static DefaultProvider FromUnsignedBytes(byte[] contents)
    {
        int start = 0;
        while (start < contents.Length - 1 && contents[start] == 0)
        {
            start++;
        }
        return new DefaultProvider(contents.Length == 0 ? new byte[1] : ArrayHelper.CopyOfRange(contents, start, contents.Length));
    }

    public static DefaultProvider nzj(byte[] contents) => contents == null ? null : new DefaultProvider(contents);

    public static DefaultProvider nzk(byte[] contents) => nzj(contents);

    public static DefaultProvider nzl(byte[] contents) => nzj(contents);

    public static DefaultProvider Wrap(byte[] contents) => nzj(contents);
}

internal partial class DefaultProvider : DataSource2
{
    public static readonly DefaultProvider Default = new DefaultProvider(DataSource2.izq);
}
