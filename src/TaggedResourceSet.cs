#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal abstract partial class TaggedResourceSet : ICloneable
{
    public abstract object Clone();

    protected abstract void ApplyText(string text);

    protected TaggedResourceSet(string name, ebl options)
    {
        niw(name);
        // The options are cloned so that later changes by the caller do not affect this set. Null
        // gets a fresh default instance.
        niw(options != null ? (ebl)options.Clone() : new ebl());
    }

    private string label;

    private bool isModified;

    private readonly HashSet<Characteristic2> characteristics = new HashSet<Characteristic2>();

    private object tag;

    private ebl settings;

    protected static readonly char[] Separators = new char[]
    {
        '\t',
        ' '
    };

    protected internal sealed class Segment
    {
        internal Segment(uint offset, byte[] data)
        {
            Offset = offset;
            Data = data;
        }

        internal uint Offset;

        internal byte[] Data;
    }

    public object Tag
    {
        get
        {
            var result = tag;
            return result;
        }
        set { tag = value; }
    }

    public void Dispose()
    {
        foreach (cwi node in __n6f6eec1488405062c848c493())
        {
            node.Dispose();
        }

        __n6f6eec1488405062c848c493().Clear();
        bkdw().Clear();
        Tag = null;
    }

    public override string ToString()
    {
        if (bkdw().Count != 0)
        {
            return string.Format(StringTable.vqk(2071422322), bkdw().Count, __n6f6eec1488405062c848c493().ToString());
        }

        return __n6f6eec1488405062c848c493().ToString();
    }
}
