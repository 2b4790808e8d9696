/*
 * Pairs a digest algorithm, a content hash and a SourceReader that is stored even when null; both
 * constructors fall back to the static defaultAlgorithm when no algorithm is given.
 */
using System;

internal sealed class ContentDigest : AdapterBase
{
    public ContentDigest(ProviderWrapper micAlg, byte[] contentHash, SourceReader cms_signed)
    {
        this.algorithm = micAlg ?? ContentDigest.defaultAlgorithm;
        // The byte array is turned into a DataSource2 by DefaultProvider.nzj, while the other
        // constructor checks its DataSource2 for null itself.
        this.contentHash = DefaultProvider.nzj(contentHash);
        this.signed = cms_signed;
    }

    public ContentDigest(ProviderWrapper micAlg, DataSource2 contentHash, SourceReader cms_signed)
    {
        ProviderWrapper algorithm = micAlg;
        if (algorithm == null)
        {
            algorithm = ContentDigest.defaultAlgorithm;
        }
        DataSource2 hash = contentHash;
        if (hash == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071191168));
        }
        this.algorithm = algorithm;
        this.contentHash = hash;
        this.signed = cms_signed;
    }

    private readonly ProviderWrapper algorithm;

    private readonly DataSource2 contentHash;

    private readonly SourceReader signed;

    /// <summary>
    /// Created once for the type and shared by every instance built without an algorithm.
    /// </summary>
    private static readonly ProviderWrapper defaultAlgorithm = dft.zks.__ne15328b61057de52e0548c29(CatalogNodes.babl);

    private static readonly ProviderWrapper alternateAlgorithm = new ProviderWrapper(ConstantsA.anjk);
}
