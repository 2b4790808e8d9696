using System.Collections.Generic;

/// <summary>
/// A group's REF_MEASUREMENT block: the measurements that belong to the group.
/// </summary>
public sealed class ReferenceHolder2 : CharacteristicInfo
{
    public ReferenceHolder2()
    {
        Type = App.Charting.Asap2Keyword.REF_MEASUREMENT;
    }

    public List<MeasurementInfo> Items { get; } = new List<MeasurementInfo>();
}
