using System;

internal abstract class ValueProvider : TypeKey
{
    internal readonly SizePair Index;

    /// <summary>
    /// For the declaring type, with no tag of its own (0).
    /// </summary>
    internal ValueProvider()
    {
        Index = SizePair.Create(0, 0);
    }

    internal ValueProvider(Type type, int tag) : base(type)
    {
        // Index pairs a zero with the tag that each derived type passes in.
        Index = SizePair.Create(0, tag);
    }
}
