using System;

/// <summary>
/// owner and target are weak and may be collected, but handle is a strong reference and keeps its
/// buffer alive.
/// </summary>
internal sealed class ObjectRef
{
    public WeakReference owner;
    public WeakReference target;
    public PayloadBuffer handle;
}
