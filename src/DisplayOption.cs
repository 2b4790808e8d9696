#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

public sealed class DisplayOption
{
    public DisplayOption(int index = 0, gse kind = gse.None, btm style = btm.None)
    {
        Index = index;
        Kind = kind;
        Style = style;
    }

    [XmlIgnore]
    public object Tag
    {
        get { return tag; }
        set { tag = value; }
    }

    [XmlAttribute]
    [DefaultValue(0)]
    public int Index;

    [XmlAttribute]
    [DefaultValue(gse.None)]
    public gse Kind;

    [XmlAttribute]
    [DefaultValue(btm.None)]
    public btm Style;

    [XmlAttribute]
    [DefaultValue(0)]
    public int Width;

    [XmlAttribute]
    [DefaultValue(null)]
    public string Title;

    [XmlAttribute]
    [DefaultValue(null)]
    public string Description;

    private object tag;
}
