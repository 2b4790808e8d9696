/*
 * Builds six byte blobs once, when the type is first used, for the three catalog nodes babl, babm
 * and babn. Each node gets a standard blob and one whose provider also carries NullValues.jzq.
 * Each provider is wrapped under ConstantTypes.rgx and paired with the size from TagCatalog.jcf
 * with 4, 5 or 6, in that order. Every blob comes from ProtocolDefaults.sxb with the same
 * string-table argument and no limit.
 */
using System;
using System.IO;

internal abstract class CipherBlobs
{
	private static readonly byte[] standardBlob1;

	private static readonly byte[] standardBlob2;

	private static readonly byte[] standardBlob3;

	private static readonly byte[] nullParameterBlob1;

	private static readonly byte[] nullParameterBlob2;

	private static readonly byte[] nullParameterBlob3;

	static CipherBlobs()
	{
		ProviderWrapper provider1 = new ProviderWrapper(CatalogNodes.babl);
		ProviderWrapper provider2 = new ProviderWrapper(CatalogNodes.babm);
		ProviderWrapper provider3 = new ProviderWrapper(CatalogNodes.babn);
		ProviderWrapper nullProvider1 = new ProviderWrapper(CatalogNodes.babl, NullValues.jzq);
		ProviderWrapper nullProvider2 = new ProviderWrapper(CatalogNodes.babm, NullValues.jzq);
		ProviderWrapper nullProvider3 = new ProviderWrapper(CatalogNodes.babn, NullValues.jzq);
		ProviderWrapper wrapped1 = new ProviderWrapper(ConstantTypes.rgx, provider1);
		ProviderWrapper wrapped2 = new ProviderWrapper(ConstantTypes.rgx, provider2);
		ProviderWrapper wrapped3 = new ProviderWrapper(ConstantTypes.rgx, provider3);
		ProviderWrapper wrappedNull1 = new ProviderWrapper(ConstantTypes.rgx, nullProvider1);
		ProviderWrapper wrappedNull2 = new ProviderWrapper(ConstantTypes.rgx, nullProvider2);
		ProviderWrapper wrappedNull3 = new ProviderWrapper(ConstantTypes.rgx, nullProvider3);
		NumberWrapper size1 = NumberWrapper.zvd(TagCatalog.jcf(4));
		NumberWrapper size2 = NumberWrapper.zvd(TagCatalog.jcf(5));
		NumberWrapper size3 = NumberWrapper.zvd(TagCatalog.jcf(6));
		NumberWrapper limit = ProtocolDefaults.NoLimit;
		try
		{
			standardBlob1 = new ProtocolDefaults(provider1, wrapped1, size1, limit).sxb(StringTable.vqk(2071181369));
			standardBlob2 = new ProtocolDefaults(provider2, wrapped2, size2, limit).sxb(StringTable.vqk(2071181369));
			standardBlob3 = new ProtocolDefaults(provider3, wrapped3, size3, limit).sxb(StringTable.vqk(2071181369));
			// The null-parameter blobs reuse the sizes of their standard counterparts: node babl
			// takes size1, babm size2, babn size3.
			nullParameterBlob1 = new ProtocolDefaults(nullProvider1, wrappedNull1, size1, limit).sxb(StringTable.vqk(2071181369));
			nullParameterBlob2 = new ProtocolDefaults(nullProvider2, wrappedNull2, size2, limit).sxb(StringTable.vqk(2071181369));
			nullParameterBlob3 = new ProtocolDefaults(nullProvider3, wrappedNull3, size3, limit).sxb(StringTable.vqk(2071181369));
		}
		catch (IOException ex)
		{
			// Only the message is kept. Because this runs in a static constructor, callers get the
			// error wrapped in a TypeInitializationException, and the type stays unusable
			// afterwards.
			throw new InvalidOperationException(ex.Message);
		}
	}
}
