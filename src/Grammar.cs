using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// An X.500 distinguished name, written as text like "CN=Name,O=Org,C=DE": a sequence of
/// relative names, each one attribute type and value. Types are the usual short names or
/// dotted identifiers.
/// </summary>
internal sealed class Grammar : CertificateIdentifier
{
    private static readonly Dictionary<string, string> knownTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { "CN", "2.5.4.3" }, { "SERIALNUMBER", "2.5.4.5" }, { "C", "2.5.4.6" }, { "L", "2.5.4.7" },
        { "ST", "2.5.4.8" }, { "STREET", "2.5.4.9" }, { "O", "2.5.4.10" }, { "OU", "2.5.4.11" },
        { "T", "2.5.4.12" }, { "E", "1.2.840.113549.1.9.1" }, { "EMAILADDRESS", "1.2.840.113549.1.9.1" },
        { "DC", "0.9.2342.19200300.100.1.25" }, { "UID", "0.9.2342.19200300.100.1.1" },
    };

    private readonly List<KeyValuePair<DataNode, string>> parts = new List<KeyValuePair<DataNode, string>>();

    public Grammar(string name)
    {
        if (name == null)
        {
            throw new ArgumentNullException(nameof(name));
        }
        foreach (string part in SplitUnescaped(name, ','))
        {
            string trimmed = part.Trim();
            if (trimmed.Length == 0)
            {
                continue;
            }
            int eq = trimmed.IndexOf('=');
            if (eq <= 0)
            {
                throw new ArgumentException("badly formatted directory string", nameof(name));
            }
            string type = trimmed.Substring(0, eq).Trim();
            if (type.StartsWith("OID.", StringComparison.OrdinalIgnoreCase))
            {
                type = type.Substring(4);
            }
            string oid = knownTypes.TryGetValue(type, out string known) ? known : type;
            if (!DataNode.TryParse(oid, out DataNode node))
            {
                throw new ArgumentException("Unknown object id - " + type + " - passed to distinguished name", nameof(name));
            }
            parts.Add(new KeyValuePair<DataNode, string>(node, Unescape(trimmed.Substring(eq + 1).Trim())));
        }
    }

    public bool IsEmpty()
    {
        return parts.Count == 0;
    }

    public static Grammar GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case Grammar grammar:
                return grammar;
            case IPosition position when position.GetKey() is Grammar keyGrammar:
                return keyGrammar;
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    public static Grammar rxs(object obj) => GetInstance(obj);

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<DataNode, string> part in parts)
        {
            if (sb.Length > 0)
            {
                sb.Append(',');
            }
            string symbol = null;
            foreach (KeyValuePair<string, string> known in knownTypes)
            {
                if (known.Value == part.Key.GetId())
                {
                    symbol = known.Key;
                    break;
                }
            }
            sb.Append(symbol ?? part.Key.GetId()).Append('=').Append(part.Value.Replace(",", "\\,"));
        }
        return sb.ToString();
    }

    /// <summary>
    /// SEQUENCE OF SET OF SEQUENCE { type, UTF8String value }, one set for each part.
    /// </summary>
    internal override void EncodeTo(Stream output)
    {
        MemoryStream names = new MemoryStream();
        foreach (KeyValuePair<DataNode, string> part in parts)
        {
            MemoryStream pair = new MemoryStream();
            part.Key.EncodeTo(pair);
            WriteElement(pair, 0x0C, Encoding.UTF8.GetBytes(part.Value));
            MemoryStream attribute = new MemoryStream();
            WriteElement(attribute, 0x30, pair.ToArray());
            WriteElement(names, 0x31, attribute.ToArray());
        }
        WriteElement(output, 0x30, names.ToArray());
    }

    private static IEnumerable<string> SplitUnescaped(string text, char separator)
    {
        StringBuilder current = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '\\' && i + 1 < text.Length)
            {
                current.Append(text[i]).Append(text[++i]);
            }
            else if (text[i] == separator)
            {
                yield return current.ToString();
                current.Clear();
            }
            else
            {
                current.Append(text[i]);
            }
        }
        yield return current.ToString();
    }

    private static string Unescape(string value)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < value.Length; i++)
        {
            if (value[i] == '\\' && i + 1 < value.Length)
            {
                i++;
            }
            sb.Append(value[i]);
        }
        return sb.ToString();
    }
}
