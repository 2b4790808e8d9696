/*
 * A base for entries that keeps the inherited Name out of XML serialization and marks it
 * read-only, and adds an Index that is neither serialized nor browsable.
 */
#pragma warning disable

using System.ComponentModel;
using System.Xml.Serialization;

public abstract class NamedEntry2
    : CharacteristicInfo
{
    [XmlIgnore, ReadOnly(isReadOnly: true)]
    public override string Name { get => base.Name; set => base.Name = value; }

    protected NamedEntry2()
    {
    }

    protected NamedEntry2(int position)
        : base(position)
    {
    }

    /// <summary>
    /// The entry's position among its siblings.
    /// </summary>
    [XmlIgnore]
    [Browsable(false)]
    public int Index { get; set; }
}
