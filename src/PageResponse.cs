using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// Pack = 1 places segment directly after the private data byte, with no alignment gap between
/// them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public sealed class PageResponse : PackedRecordBase
{
    private byte data;
    /// <summary>
    /// With Pack = 1, this field's size in the layout is the size of SegmentMode's underlying type.
    /// </summary>
    public bravelia.Comm.XCP.SegmentMode segment;
}
