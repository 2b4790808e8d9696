using System;

public sealed partial class ChangeEventArgs : EventArgs
{
    private SignalHandle handle;
    /// <summary>
    /// The handle is stored through SetHandle rather than assigned directly to the field.
    /// </summary>
    internal ChangeEventArgs(SignalHandle handle)
    {
        SetHandle(handle);
    }

    public SignalHandle Handle
    {
        get
        {
            return handle;
        }
    }

    private void SetHandle(SignalHandle handle)
    {
        this.handle = handle;
    }
}
