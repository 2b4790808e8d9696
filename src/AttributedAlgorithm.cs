/*
 * Wraps a domain node, a certificate bundle and an optional extension set. Three constructors
 * accept the extensions as a params array, an enumerable or a read-only collection, and all of
 * them reject a null domain or null certificates with ArgumentNullException.
 */
#pragma warning disable

using System;
using System.Collections.Generic;

internal sealed class AttributedAlgorithm
    : AdapterBase
{
    private readonly DataNode domain;
    private readonly CertificateBundle certificates;
    private readonly BaseWrapper2 extensionSet;

    /// <summary>
    /// Called with no extension arguments, params supplies an empty array, which still goes through
    /// FromArray.
    /// </summary>
    public AttributedAlgorithm(DataNode domain, CertificateBundle certificates, params ExtensionItem[] parameters) : base()
    {
        // Assigning an ExtensionItem[] to an AdapterBase[] relies on array covariance, so
        // ExtensionItem must derive from AdapterBase.
        AdapterBase[] items = default;

        if (domain == null)
            throw new ArgumentNullException(paramName: StringTable.Get(2071187492));
        if (certificates == null)
            throw new ArgumentNullException(paramName: StringTable.Get(2071187923));

        this.domain = domain;
        this.certificates = certificates;

        items = parameters;
        this.extensionSet = FilterResolver.FromArray(items);
    }

    public AttributedAlgorithm(DataNode domain, CertificateBundle certificates, IEnumerable<ExtensionItem> extensions) : base()
    {
        if (domain == null)
            throw new ArgumentNullException(paramName: StringTable.Get(2071187918));
        if (certificates == null)
            throw new ArgumentNullException(paramName: StringTable.Get(2071187909));

        this.domain = domain;
        this.certificates = certificates;
        // Unlike the array constructor, a null argument here leaves extensionSet null instead of
        // building an empty set.
        if (extensions != null)
        {
            // The enumerable is first turned into a collection by NameCollection.ToCollection,
            // then passed on like the read-only overload below.
            this.extensionSet = FilterResolver.FromCollection(NameCollection.ToCollection(extensions));
        }
    }

    /// <summary>
    /// An argument such as a List&lt;T&gt; implements both collection interfaces, and overload
    /// resolution picks this constructor as the more specific one.
    /// </summary>
    public AttributedAlgorithm(DataNode domain, CertificateBundle certificates, IReadOnlyCollection<ExtensionItem> extensions) : base()
    {
        if (domain == null)
            throw new ArgumentNullException(paramName: StringTable.Get(2071187952));
        if (certificates == null)
            throw new ArgumentNullException(paramName: StringTable.Get(2071187951));

        this.domain = domain;
        this.certificates = certificates;
        if (extensions != null)
        {
            this.extensionSet = FilterResolver.FromCollection(extensions);
        }
    }
}
