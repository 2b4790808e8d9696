using System;
using System.Collections.Generic;
using System.IO;

sealed class TypedEntryList
{
    private readonly short type;
    private readonly IList<TlsEntry> entries;

    public TypedEntryList(short type, IList<TlsEntry> addressList)
    {
        if (!Validator.blvy(type))
        {
            throw new ArgumentException(StringTable.vqk(2070985369), StringTable.vqk(2070985395));
        }
        // Null or empty lists are rejected. Type 1 also requires exactly one entry.
        if (addressList == null || addressList.Count < 1)
        {
            throw new ArgumentException(StringTable.vqk(2070985390), StringTable.vqk(2070985301));
        }
        if (type == 1 && addressList.Count != 1)
        {
            throw new ArgumentException(StringTable.vqk(2070985280) + Validator.abjd(type), StringTable.vqk(2070985239));
        }
        this.type = type;
        // The list is kept by reference, so later changes by the caller are visible here.
        entries = addressList;
    }

    public short Type
    {
        get { return type; }
    }

    internal sealed class ZeroedMemoryStream : MemoryStream
    {
        internal ZeroedMemoryStream()
        {
            CodecTables.azni(0, this);
        }
    }
}
