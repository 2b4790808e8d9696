/*
 * Maps eleven fixed labels to ProviderWrapper values in a case-insensitive dictionary shared by
 * the whole type. The static constructor fills it once, before the type is first used, and exposes
 * one shared Instance.
 */
using System;
using System.Collections.Generic;

internal sealed class AlgorithmRegistry5
    : IFinder
{
    public static readonly AlgorithmRegistry5 Instance;

    private static readonly Dictionary<string, ProviderWrapper> entries;

    static AlgorithmRegistry5()
    {
        Instance = new AlgorithmRegistry5();
        // Keys compare with OrdinalIgnoreCase, so "alg-03" finds the same entry as "ALG-03".
        // Because Add throws on a duplicate key, a repeated label would make type initialization
        // fail.
        entries = new Dictionary<string, ProviderWrapper>(StringComparer.OrdinalIgnoreCase);
        entries.Add("ALG-01", new ProviderWrapper(ConstantsA.DefaultId));
        entries.Add("ALG-02", new ProviderWrapper(ConstantTypes.First, NullValues.Instance));
        entries.Add("ALG-03", new ProviderWrapper(ConstantTypes.Second, NullValues.Instance));
        entries.Add("ALG-04", new ProviderWrapper(ConstantTypes.Third, NullValues.Instance));
        entries.Add("ALG-05", new ProviderWrapper(ConstantTypes.Fourth, NullValues.Instance));
        entries.Add("ALG-06", new ProviderWrapper(ConstantTypes.Fifth, NullValues.Instance));
        entries.Add("ALG-07", new ProviderWrapper(ConstantTypes.Sixth, NullValues.Instance));
        entries.Add("ALG-08", new ProviderWrapper(CatalogNodes.CatalogEntry14));
        entries.Add("ALG-09", new ProviderWrapper(CatalogNodes.CatalogEntry15));
        entries.Add("ALG-10", new ProviderWrapper(CatalogNodes.CatalogEntry16));
        entries.Add("ALG-11", new ProviderWrapper(CatalogNodes.CatalogEntry17));
    }
}
