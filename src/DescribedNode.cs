/*
 * A described node with a child list and a Description that XML serialization writes as an
 * attribute and property grids show under Data.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

public abstract class DescribedNode : DescribedBase, IDisplayInfo
{
    protected List<DescribedBase> Children;
    private string _description;

    [XmlAttribute]
    [Category("Data")]
    public string Description
    {
        get { return _description; }
        set { _description = value; }
    }
}
