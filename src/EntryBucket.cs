using System.Collections.Generic;

internal sealed class EntryBucket
{
    private byte id;
    private bool enabled;
    private System.Collections.Generic.List<SampleReading> readings = new System.Collections.Generic.List<SampleReading>();
    public EntryBucket(byte id, bool enabled)
    {
        this.id = id;
        this.enabled = enabled;
    }
}
