using System.Collections.Generic;

internal sealed class SequenceNumberSource : SequenceBase2
{
    /// <summary>
    /// Starts at the largest ulong. Under unchecked arithmetic, adding one wraps this to 0.
    /// </summary>
    private ulong lastSequence = 18446744073709551615UL;
    internal SequenceNumberSource(DataNode2 parent, long start, DataNode2 target) : base(parent, start, target)
    {
    }
}
