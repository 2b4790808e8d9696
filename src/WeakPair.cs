using System;

/// <summary>
/// Both references are weak, so either target can be collected at any time. Check Target for null
/// before use.
/// </summary>
internal sealed class WeakPair
{
    public WeakReference left;
    public WeakReference right;
    public PairOwner owner;
}
