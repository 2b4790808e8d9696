/*
 * Summarizes a structure read through a VersionedReaderAdapter. The constructor encodes the first
 * content item. Equals compares digest hashes after cheaper early checks, and GetHashCode caches a
 * code built from the same digest hash, so equal objects hash alike. ToString builds a multi-line
 * report of the version, four details, the raw bytes in hex rows, formatted entries and cache
 * keys.
 */
#pragma warning disable

using System;
using System.Collections.Generic;

internal sealed partial class CertificateSummary
    : VersionBase
{
    /// <summary>
    /// This is the source of Version, of the tracker compared in Equals and of the entry map
    /// printed by ToString.
    /// </summary>
    private readonly VersionedReaderAdapter reader;
    /// <summary>
    /// This holds the encoding of the first content item, or null when the content has no first
    /// item.
    /// </summary>
    private readonly byte[] encodedValue;
    private readonly bool flag;

    private string description;
    /// <summary>
    /// Equals checks this for null; when either side lacks it, trackers are compared before
    /// digests.
    /// </summary>
    private ErrorHolder hashResult;
    /// <summary>
    /// GetHashCode writes hashValue before it sets this volatile flag, so a thread that reads the
    /// flag as true also reads the finished code.
    /// </summary>
    private volatile bool hashValueSet;
    private volatile int hashValue;

    public CertificateSummary(VersionedReaderAdapter encoding)
    {
        AdapterBase enc = default;
        this.reader = encoding;

        try
        {
            AdapterBase tmp = encoding.GetContent().GetFirst();
            enc = tmp;

            byte[] me = null;
            if (enc != null)
            {
                me = enc.GetEncoded(StringTable.Get(2071181369));
            }

            this.encodedValue = me;
            this.flag = DetermineFlag();
        }
        catch (Exception e)
        {
            // Any failure, including a null from GetContent, surfaces as a ParsingException with
            // the inner exception's text appended, not as the original exception type.
            throw new ParsingException(StringTable.Get(2070989389) + e.ToString());
        }
    }

    public int Version
    {
        get { return this.reader.Version; }
    }

    public override bool Equals(object obj)
    {
        CertificateSummary other = default;

        // The same reference is equal at once, without computing either digest.
        if (this == obj)
            return true;
        if ((other = obj as CertificateSummary) == null)
            return false;

        // When both codes are cached, differing codes prove inequality without digesting. Equal
        // codes still fall through to the digest comparison.
        if (this.hashValueSet && other.hashValueSet)
        {
            if (this.hashValue != other.hashValue)
                return false;
        }
        else if (this.hashResult == null || other.hashResult == null)
        {
            // A tracker mismatch rejects early. A null tracker on this side skips the check.
            ChangeTracker me = reader.GetTracker();
            if (me != null)
            {
                if (!me.Matches((CertificateIdentifier)other.reader.GetTracker()))
                    return false;
            }
        }

        // The final test passes only when both hashes are non-null and equal byte for byte. A null
        // on either side gives false, even when both are null.
        byte[] mine = GetDigest().GetHash();
        byte[] theirs = other.GetDigest().GetHash();
        if (mine != null)
        {
            if (theirs != null)
            {
                return ArrayHelper.AreEqual(mine, theirs);
            }
        }

        return false;
    }

    public override int GetHashCode()
    {
        // Until the flag is set, every call computes and stores the code again.
        if (!this.hashValueSet)
        {
            byte[] octets = GetDigest().GetHash();
            this.hashValue = ArrayHelper.ComputeHashCode(octets);
            this.hashValueSet = true;
        }
        return this.hashValue;
    }

    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(value: StringTable.Get(2070989729));
        sb.Append(value: Version).AppendLine();
        sb.Append(value: StringTable.Get(2070990067)).Append(value: GetFirstDetail()).AppendLine();
        sb.Append(value: StringTable.Get(2070989635)).Append(value: GetSecondDetail()).AppendLine();
        sb.Append(value: StringTable.Get(2070989677)).Append(value: GetThirdDetail()).AppendLine();
        sb.Append(value: StringTable.Get(2070989925)).Append(value: GetFourthDetail()).AppendLine();

        DataNode key;
        CertificateIdentifier extensionValue;
        int pos, lim;
        byte[] rawBytes = GetRawBytes();
        sb.Append(value: StringTable.Get(2070989831));
        // The first row always asks for 20 bytes from offset 0; later rows start every 20 bytes.
        sb.AppendLine(value: ByteCodec.ToHex(rawBytes, 0, 20));

        for (pos = 20; pos < rawBytes.Length; pos += 20)
        {
            // For example, 45 raw bytes give rows at 0, 20 and 40, and the last row has lim =
            // min(20, 5) = 5 bytes.
            lim = Math.Min(20, rawBytes.Length - pos);
            sb.Append(value: StringTable.Get(2070989857));
            sb.AppendLine(value: ByteCodec.ToHex(rawBytes, pos, lim));
        }

        EntryMap map = this.reader.GetBody().GetEntries();
        if (map != null)
        {
            IEnumerator<DataNode> en = map.GetKeys().GetEnumerator();
            // A null map skips this section. The heading is written only when there is at least
            // one key, and the do-while then visits every key, including the first.
            if (en.MoveNext())
            {
                sb.AppendLine(value: StringTable.Get(2070989583));
                do
                {
                    key = en.Current;
                    ValueWrapper entry = map.GetEntry(key);
                    if (entry.Value != null)
                    {
                        extensionValue = IdentifierParser.Parse(entry.Value);
                        sb.Append(value: StringTable.Get(2070990312)).Append(value: entry.GetFlag()).Append(value: StringTable.Get(2070990211));
                        // Entry385 and Entry389 print the value's number as text, the latter with
                        // a prefix. Entry390 goes through ValueFormatter, Entry393 and Entry399
                        // both through FlagFormatter, and any other key prints its id and a dump.
                        try
                        {
                            if (key.Matches((CertificateIdentifier)EntryMap.Entry385))
                            {
                                sb.Append(value: new TextValue(NumberWrapper.From(extensionValue).GetText())).AppendLine();
                            }
                            else if (key.Matches((CertificateIdentifier)EntryMap.Entry389))
                            {
                                sb.Append(value: StringTable.Get(2070989608) + new TextValue(NumberWrapper.From(extensionValue).GetText())?.ToString()).AppendLine();
                            }
                            else if (key.Matches((CertificateIdentifier)EntryMap.Entry390))
                            {
                                sb.Append(value: ValueFormatter.Format((BaseWrapper2)(object)extensionValue)).AppendLine();
                            }
                            else if (key.Matches((CertificateIdentifier)EntryMap.Entry393))
                            {
                                sb.Append(value: FlagFormatter.Format((BaseWrapper2)(object)extensionValue)).AppendLine();
                            }
                            else if (key.Matches((CertificateIdentifier)EntryMap.Entry399))
                            {
                                sb.Append(value: FlagFormatter.Format((BaseWrapper2)(object)extensionValue)).AppendLine();
                            }
                            else
                            {
                                sb.Append(value: key.GetId());
                                sb.Append(value: StringTable.Get(2070990264)).Append(value: DumpHelper.Dump((AdapterBase)extensionValue)).AppendLine();
                            }
                        }
                        catch (Exception)
                        {
                            // A formatting failure does not abort the report; the key id is
                            // printed with a fixed table string in place of the value.
                            sb.Append(value: key.GetId());
                            sb.Append(value: StringTable.Get(2070990264)).Append(value: StringTable.Get(2070990248)).AppendLine();
                        }
                    }
                    else
                    {
                        // An entry with a null value adds only an empty line.
                        sb.AppendLine();
                    }
                }
                while (en.MoveNext());
            }
        }

        // Each cache key is appended as its ToString text on its own line; a null set adds
        // nothing.
        ISet<CacheKey> cacheKeys = GetCacheKeys();
        if (cacheKeys != null)
        {
            foreach (CacheKey cacheKey in cacheKeys)
            {
                sb.Append(value: cacheKey);
                sb.AppendLine();
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Pairs a digest hash with a ParsingException; this is the type of the hashResult field that
    /// Equals tests for null.
    /// </summary>
    private sealed class ErrorHolder
    {
        private readonly byte[] hash;
        private readonly ParsingException cause;

        internal ErrorHolder(byte[] hash, ParsingException cause)
        {
            this.hash = hash;
            this.cause = cause;
        }
    }
}
