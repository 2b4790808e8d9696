/// <summary>
/// Wraps a FilterResolver behind a private constructor. The nested SignedDigest keeps an algorithm
/// plus a content hash and a countersignature, each converted by bey.pyb, and has two certificate
/// reader slots that construction leaves null.
/// </summary>
internal sealed class ResolverSession
{
    private ResolverSession(FilterResolver engine)
    {
        this.resolver = engine;
    }

    private readonly FilterResolver resolver;

    public sealed class SignedDigest
    {
        public SignedDigest(ProviderWrapper micAlg, byte[] contentHash, byte[] countersign)
        {
            this.algorithm = micAlg;
            this.contentHash = bey.pyb(contentHash);
            this.countersignature = bey.pyb(countersign);
        }

        private readonly ProviderWrapper algorithm;

        private readonly DataSource2 contentHash;

        private readonly DataSource2 countersignature;

        private CertificateReader primaryReader;

        private CertificateReader secondaryReader;
    }
}
