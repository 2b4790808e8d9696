namespace IxroTec.Models.CanConfiguration.Enums
{
    /// <summary>
    /// Whether a message kind is laid out by the user (Custom) or fixed by a device (Preset).
    /// </summary>
    public enum InterfaceKind
    {
        Custom = 0,
        Preset = 1
    }
}
