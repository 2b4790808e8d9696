using System;

internal sealed class Adapter : IFactory2, IServiceBase
{
    protected readonly IFactory2 inner;
    /// <summary>
    /// Checks all arguments, then picks an inner factory from the runtime type of
    /// signatureAlgorithm.
    /// </summary>
    public Adapter(Context elem, Descriptor signers, KeyMaterial signatureAlgorithm)
    {
        if (elem == null) throw new ArgumentNullException(StringTable.Get(2070984723));
        if (signers == null) throw new ArgumentNullException(StringTable.Get(2070984718));
        // An empty signer descriptor is rejected, as is an algorithm that reports itself as not
        // valid.
        if (signers.IsEmpty()) throw new ArgumentException(StringTable.Get(2071187157), StringTable.Get(2070984709));
        if (signatureAlgorithm == null) throw new ArgumentNullException(StringTable.Get(2070984752));
        if (!signatureAlgorithm.IsValid()) throw new ArgumentException(StringTable.Get(2070984751), StringTable.Get(2070985169));
        // A Source goes to GbkAdapter and a RequestContext to EnsAdapter. These checks run in
        // order, so a type matching both takes the first.
        if (signatureAlgorithm is Source source)
        {
            this.inner = new GbkAdapter(elem, signers, source);
            return;
        }
        if (signatureAlgorithm is RequestContext request)
        {
            this.inner = new EnsAdapter(elem, signers, request);
            return;
        }
        // Any other algorithm type throws, and the message includes the full type name.
        throw new ArgumentException(StringTable.Get(2070985164) + signatureAlgorithm.GetType().FullName);
    }

    private sealed class EnsAdapter : IFactory2, IServiceBase
    {
        private readonly Context context;
        private readonly Descriptor signers;
        private readonly RequestContext request;
        internal EnsAdapter(Context context, Descriptor signers, RequestContext request)
        {
            this.context = context; this.signers = signers; this.request = request;
        }
    }
    private sealed class GbkAdapter : IFactory2, IServiceBase
    {
        private readonly Context context;
        private readonly Descriptor signers;
        private readonly Source source;
        internal GbkAdapter(Context context, Descriptor signers, Source source)
        {
            this.context = context; this.signers = signers; this.source = source;
        }
    }
}
