/*
 * Builds one resolver from certificate files through FilterResolver.ayky, whether the files come
 * as an array, a sequence or a read-only collection.
 */
using System;
using System.Collections.Generic;

internal sealed class ReadOnlyGroup : AdapterBase
{
    private readonly BaseWrapper2 resolver;

    public ReadOnlyGroup(params CertificateFile[] files)
    {
        resolver = FilterResolver.ayky(files);
    }

    public ReadOnlyGroup(IEnumerable<CertificateFile> files)
    {
        if (files == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071188779));
        }

        // A general sequence is first made into a collection by NameCollection.yzm before ayky
        // sees it.
        resolver = FilterResolver.ayky(NameCollection.yzm(files));
    }

    public ReadOnlyGroup(IReadOnlyCollection<CertificateFile> files)
    {
        if (files == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071188774));
        }

        resolver = FilterResolver.ayky(files);
    }
}
