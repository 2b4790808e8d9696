using System.Collections.Generic;

/// <summary>
/// A group's REF_CHARACTERISTIC block: the characteristics that belong to the group.
/// </summary>
public sealed class ReferenceOwner : CharacteristicInfo
{
    public ReferenceOwner()
    {
        Type = App.Charting.Asap2Keyword.REF_CHARACTERISTIC;
    }

    public List<Characteristic2> Items { get; } = new List<Characteristic2>();
}
