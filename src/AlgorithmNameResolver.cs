/*
 * Maps table strings to identifier nodes, matching without regard to case, and keeps a wrapped
 * key-encryption engine, a content stream and a provider for each instance. The map is static, so
 * every instance shares it, and it is filled once when the type is first used.
 */
#pragma warning disable

using System;
using System.Collections.Generic;

internal sealed partial class AlgorithmNameResolver
    : ICipher
{
    private static readonly IDictionary<string, DataNode> Oids;

    private readonly BlockCipherTransform engine;
    private readonly ProviderWrapper provider;
    private readonly IByteStream contentAlgorithm;

    private bool initialized;

    static AlgorithmNameResolver()
    {
        // OrdinalIgnoreCase makes lookups that differ only in case succeed. Two keys that differ
        // only in case would overwrite each other.
        Oids = new Dictionary<string, DataNode>(comparer: StringComparer.OrdinalIgnoreCase);

        // The indexer replaces a repeated key rather than throwing. OidRegistry's SecondaryNames
        // maps ConstantsH.Entry349-351, CatalogEntry8-11 and ConstantTypes.Entry205-207 back to
        // these same strings.
        Oids[StringTable.Get(2071118818)] = ConstantsH.Entry350;
        Oids[StringTable.Get(2071106188)] = ConstantsH.Entry349;
        Oids[StringTable.Get(2071118738)] = ConstantsH.Entry351;

        // These five keys are the alias strings in OidRegistry's Aliases table.
        Oids[StringTable.Get(2071118013)] = Resources2.Entry469;
        Oids[StringTable.Get(2071117993)] = CatalogNodes.CatalogEntry5;
        Oids[StringTable.Get(2071117915)] = CatalogNodes.CatalogEntry2;
        Oids[StringTable.Get(2071117909)] = CatalogNodes.CatalogEntry3;
        Oids[StringTable.Get(2071117895)] = CatalogNodes.CatalogEntry4;

        Oids[StringTable.Get(2071042939)] = CatalogNodes.CatalogEntry6;
        Oids[StringTable.Get(2071042921)] = CatalogNodes.CatalogEntry7;
        Oids[StringTable.Get(2071106059)] = CatalogNodes.CatalogEntry8;
        Oids[StringTable.Get(2071106174)] = CatalogNodes.CatalogEntry9;
        Oids[StringTable.Get(2071106153)] = CatalogNodes.CatalogEntry10;
        Oids[StringTable.Get(2071106072)] = CatalogNodes.CatalogEntry11;

        Oids[StringTable.Get(2071106236)] = ConstantTypes.Entry205;
        Oids[StringTable.Get(2071118375)] = ConstantTypes.Entry206;
        Oids[StringTable.Get(2071106203)] = ConstantTypes.Entry207;
    }

    public AlgorithmNameResolver(BlockCipherTransform kekEngine, IByteStream contentEncryptionAlgorithm, ProviderWrapper rng)
    {
        // The engine passed in is not stored directly; it is wrapped in a CipherWrapper, which the
        // field's type requires to be a BlockCipherTransform.
        this.engine = new CipherWrapper(kekEngine);
        this.contentAlgorithm = contentEncryptionAlgorithm;
        this.provider = rng;
    }
}
