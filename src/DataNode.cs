using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// An ASN.1 OBJECT IDENTIFIER, held as its dotted text. Branches append an arc text. Texts that
/// come from hidden-string tokens are not dotted numbers; they are kept as they are and never
/// rejected, so the tables built from them at start-up load.
/// </summary>
internal class DataNode : CertificateIdentifier
{
    private readonly string identifier;

    public DataNode(string identifier)
    {
        this.identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
    }

    public string GetId()
    {
        return identifier;
    }

    public string GetIdString()
    {
        return identifier;
    }

    public string GetIdentifier()
    {
        return identifier;
    }

    public string GetName()
    {
        return identifier;
    }

    public string zwc()
    {
        return identifier;
    }

    /// <summary>
    /// The identifier below this one with the given arc (or arcs) appended.
    /// </summary>
    public DataNode Branch(string branchId)
    {
        return new DataNode(identifier + "." + branchId);
    }

    public DataNode __nba201b661ec4d725c433aee3(string branchId)
    {
        return Branch(branchId);
    }

    public DataNode Child(string branchId)
    {
        return Branch(branchId);
    }

    /// <summary>
    /// Same identifier as the other.
    /// </summary>
    public bool aymn(DataNode other)
    {
        return Matches(other);
    }

    public override bool Matches(CertificateIdentifier other)
    {
        return other is DataNode node && node.identifier == identifier;
    }

    public override int ComputeHashCode()
    {
        return identifier.GetHashCode();
    }

    public override string ToString()
    {
        return identifier;
    }

    /// <summary>
    /// Accepts only dotted numeric text with a valid first arc.
    /// </summary>
    public static bool TryParse(string text, out DataNode node)
    {
        node = text != null && ParseArcs(text) != null ? new DataNode(text) : null;
        return node != null;
    }

    public static DataNode GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case DataNode node:
                return node;
            case IPosition position when position.GetKey() is DataNode keyNode:
                return keyNode;
            case byte[] bytes:
                return FromContents(bytes);
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    /// <summary>
    /// Tag 6; the contents are the base-128 arcs, the first two joined as 40 * first + second.
    /// A token that is no dotted number is written as its UTF-8 text instead.
    /// </summary>
    internal override void EncodeTo(Stream output)
    {
        List<System.Numerics.BigInteger> arcs = ParseArcs(identifier);
        byte[] contents;
        if (arcs == null)
        {
            contents = Encoding.UTF8.GetBytes(identifier);
        }
        else
        {
            MemoryStream body = new MemoryStream();
            WriteArc(body, arcs[0] * 40 + arcs[1]);
            for (int i = 2; i < arcs.Count; i++)
            {
                WriteArc(body, arcs[i]);
            }
            contents = body.ToArray();
        }
        WriteElement(output, 0x06, contents);
    }

    private static DataNode FromContents(byte[] contents)
    {
        StringBuilder sb = new StringBuilder();
        System.Numerics.BigInteger value = 0;
        bool first = true;
        foreach (byte b in contents)
        {
            value = value * 128 + (b & 0x7F);
            if ((b & 0x80) != 0)
            {
                continue;
            }
            if (first)
            {
                System.Numerics.BigInteger top = value < 80 ? value / 40 : 2;
                sb.Append(top).Append('.').Append(value - top * 40);
                first = false;
            }
            else
            {
                sb.Append('.').Append(value);
            }
            value = 0;
        }
        return new DataNode(sb.ToString());
    }

    private static List<System.Numerics.BigInteger> ParseArcs(string text)
    {
        string[] parts = text.Split('.');
        if (parts.Length < 2)
        {
            return null;
        }
        List<System.Numerics.BigInteger> arcs = new List<System.Numerics.BigInteger>();
        foreach (string part in parts)
        {
            if (part.Length == 0 || (part.Length > 1 && part[0] == '0'))
            {
                return null;
            }
            foreach (char c in part)
            {
                if (c < '0' || c > '9')
                {
                    return null;
                }
            }
            arcs.Add(System.Numerics.BigInteger.Parse(part));
        }
        if (arcs[0] > 2 || (arcs[0] < 2 && arcs[1] >= 40))
        {
            return null;
        }
        return arcs;
    }

    private static void WriteArc(Stream output, System.Numerics.BigInteger arc)
    {
        List<byte> octets = new List<byte> { (byte)(int)(arc & 0x7F) };
        for (arc >>= 7; arc > 0; arc >>= 7)
        {
            octets.Insert(0, (byte)((int)(arc & 0x7F) | 0x80));
        }
        output.Write(octets.ToArray(), 0, octets.Count);
    }
}
