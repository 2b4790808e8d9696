/*
 * Pairs a provider with a change tracker over key data. The adapter, array and span constructors
 * each wrap their input in a new ChangeTracker and chain to the main constructor, and GetKeyData
 * returns the stored tracker.
 */
using System;

internal sealed class ExpressionSource : AdapterBase
{
    private readonly ProviderWrapper provider;
    private readonly ChangeTracker tracker;

    public ExpressionSource(ProviderWrapper provider, ChangeTracker tracker)
    {
        this.provider = provider;
        this.tracker = tracker;
    }

    public ExpressionSource(ProviderWrapper provider, AdapterBase adapter)
        : this(provider, new ChangeTracker(adapter))
    {
    }

    public ExpressionSource(ProviderWrapper provider, byte[] data)
        : this(provider, new ChangeTracker(data))
    {
    }

    public ExpressionSource(ProviderWrapper provider, ReadOnlySpan<byte> data)
        : this(provider, new ChangeTracker(data))
    {
    }

    /// <summary>
    /// The public key bits.
    /// </summary>
    public ChangeTracker GetKeyData()
    {
        return tracker;
    }
}
