using System.Xml.Serialization;

using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using log4net.Repository.Hierarchy;

internal sealed class PrefixedLabel : LabelBase
{
    /// <summary>
    /// Takes the text of an IA5String, as the package's IA5String extensions of this shape do.
    /// </summary>
    public PrefixedLabel(LabelBase text) : base(text)
    {
    }

    /// <summary>
    /// The label value: the IA5String's text.
    /// </summary>
    private string __n9e363b583113bbe23af38106() => GetString();

    /// <summary>
    /// Text is a fixed prefix followed by the label value.
    /// </summary>
    public override string ToString() => StringTable.vqk(2071146013) + this.__n9e363b583113bbe23af38106();
}
