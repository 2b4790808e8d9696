/*
 * Fills caller buffers from a MapResult that is created on first use by passing the definition to
 * the mapper. Everything runs under a lock on the instance, so the lazy creation and each fill
 * happen one caller at a time.
 */
using System;
using System.Threading;

using Microsoft.Win32.SafeHandles;

internal sealed class MappedKeyBuffer(KeyBuffer inner, Definition definition, IMapper mapper, bool strict) : KeyBuffer((CounterStreamBase)null)
{
    public override void NextBytes(byte[] buffer)
    {
        this.__nf696f93c98c02e00369db744(buffer, 0, buffer.Length);
    }

    public override void NextBytes(Span<byte> buffer)
    {
        bool flag = false;
        try
        {
            Monitor.Enter(this, ref flag);
            if (result == null)
            {
                result = this.mapper.Map(this.definition);
            }
            // A negative result makes the code call the result once with an empty span and then
            // repeat the fill with the same buffer and strict flag.
            if (result.__n1ed4d4a22707920f9f5a53e8(buffer, this.strict) < 0)
            {
                result.__n1ed4d4a22707920f9f5a53e8(ReadOnlySpan<byte>.Empty);
                result.__n1ed4d4a22707920f9f5a53e8(buffer, this.strict);
            }
        }
        finally
        {
            if (flag)
            {
                Monitor.Exit(this);
            }
        }
    }

    private readonly IMapper mapper = mapper;

    private readonly bool strict = strict;

    private readonly KeyBuffer inner = inner;

    private readonly Definition definition = definition;

    private MapResult result;
}
