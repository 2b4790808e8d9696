/*
 * Described node with a Version string shown in the Data category.
 */
using System.ComponentModel;

public sealed class VersionedInfo : DescribedNode
{
    private string version;

    [Category("Data")]
    public string Version
    {
        get { return version; }
        set { version = value; }
    }
}
