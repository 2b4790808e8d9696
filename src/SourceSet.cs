#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class SourceSet
{
    public SourceSet(epb source)
    {
        this.holders = source.__nbd088d6354cfee778e48d940();
    }

    private readonly ContentInfoHolder[] holders;

    [Serializable]
    private sealed class ConverterHolder
    {
        public static readonly ConverterHolder Instance = new ConverterHolder();

        public static Converter<ContentInfoHolder, bsm> ConverterCache;
    }
}
