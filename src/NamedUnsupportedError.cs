/*
 * Setting Name also copies the value into AttributeName, so both hold the same value.
 */
using System.Xml.Serialization;

public sealed class NamedUnsupportedError : UnsupportedError
{
    [XmlAttribute]
    public sealed override string Name
    {
        get { return base.Name; }
        set
        {
            base.Name = value;
            AttributeName = value;
        }
    }
}
