using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// An ASN.1 SEQUENCE: its elements in order.
/// </summary>
internal abstract class BaseWrapper2 : CertificateIdentifier, IReadOnlyCollection<AdapterBase>
{
    internal readonly AdapterBase[] Elements;

    protected BaseWrapper2(AdapterBase[] elements)
    {
        Elements = elements;
    }

    public int Count => Elements.Length;

    public AdapterBase this[int index] => Elements[index];

    public IEnumerator<AdapterBase> GetEnumerator()
    {
        return ((IEnumerable<AdapterBase>)Elements).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public AdapterBase[] ToArray()
    {
        return (AdapterBase[])Elements.Clone();
    }

    public static BaseWrapper2 GetInstance(object obj)
    {
        switch (obj)
        {
            case null:
                return null;
            case BaseWrapper2 sequence:
                return sequence;
            case IPosition position when position.GetKey() is BaseWrapper2 keySequence:
                return keySequence;
        }
        throw new ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }

    public static BaseWrapper2 ayjx(object obj) => GetInstance(obj);

    /// <summary>
    /// The sequence inside a tagged object.
    /// </summary>
    public static BaseWrapper2 ayjy(CertificateReader reader, bool declaredExplicit)
    {
        return GetInstance(reader.GetBaseObject(declaredExplicit, 0x30));
    }

    public override string ToString()
    {
        return "[" + string.Join(", ", (IEnumerable<AdapterBase>)Elements) + "]";
    }

    internal override void EncodeTo(Stream output)
    {
        WriteElement(output, 0x30, EncodeAll(Elements));
    }
}
