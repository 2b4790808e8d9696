using System;

/// <summary>
/// Base of objects whose Dispose a subclass extends; the base part has nothing to release and
/// only takes the object off the finalizer queue.
/// </summary>
internal abstract class DisposableBase : IDisposable
{
    public virtual void Dispose()
    {
        GC.SuppressFinalize(this);
    }
}
