/*
 * Holds a non-empty list of ProviderHolder2 items. It is built either from a generic sequence or
 * from a typed list, and each element passes through ProviderHolder2.GetInstance.
 */
using System;
using System.Collections.Generic;

internal sealed class ObjectIdentifierList
    : AdapterBase
{
    private readonly FilterResolver identifiers;

    private ObjectIdentifierList(BaseWrapper2 parameters)
    {
        // An empty sequence is rejected before any element is converted.
        if (parameters.Count < 1)
            throw new ArgumentException("Bad sequence size", "parameters");

        identifiers = FilterResolver.Create(
            parameters,
            element => ProviderHolder2.GetInstance(element));
    }

    public ObjectIdentifierList(IList<ProviderHolder2> identifiers)
    {
        // Null and empty lists throw different exceptions. Null gives ArgumentNullException, and a
        // count of 0 gives ArgumentException.
        if (identifiers == null)
            throw new ArgumentNullException(nameof(identifiers));
        if (identifiers.Count < 1)
            throw new ArgumentException("Bad sequence size", nameof(identifiers));

        // The list is first copied into a NameCollection, then each item is run through
        // GetInstance, so the stored list is separate from the caller's list.
        this.identifiers = FilterResolver.CreateFrom<AdapterBase>(
            NameCollection.FromEnumerable(identifiers),
            element => ProviderHolder2.GetInstance(element));
    }
}
