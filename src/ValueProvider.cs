using System;

internal abstract class ValueProvider : TypeKey
{
    internal readonly SizePair Index;

    internal ValueProvider(Type type, int tag) : base(type)
    {
        // Index pairs a zero with the tag that each derived type passes in.
        Index = SizePair.Create(0, tag);
    }
}
