namespace App.Charting
{
    /// <summary>
    /// Which seed-and-key library a NativeBindings instance is bound to.
    /// </summary>
    public enum BindingType
    {
        None = 0,
    }
}
