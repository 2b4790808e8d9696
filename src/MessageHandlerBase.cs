internal abstract class MessageHandlerBase : PendingEntry
{
    protected DeviceConnection Owner;
    internal MessageHandlerBase(DeviceConnection owner)
    {
        Owner = owner;
    }
    protected abstract bool TryHandle(App.Charting.BusType busType, string name, byte[] data, out DecodedPayload payload);
    /// <summary>
    /// Opens the link to the control unit; throws when it cannot be opened.
    /// </summary>
    internal abstract void Open();
    /// <summary>
    /// Sends one packet with its frame counter.
    /// </summary>
    internal abstract void Send(ushort counter, byte[] packet);
    internal abstract void Close();
    [System.Serializable]
    private sealed class Callbacks
    {
        public static readonly MessageHandlerBase.Callbacks Instance = new MessageHandlerBase.Callbacks();
        public static System.Func<byte, byte> ForwardMap;
        public static System.Func<byte, byte> InverseMap;
        public static System.Func<byte, byte> SubstitutionA;
        public static System.Func<byte, byte> SubstitutionB;
    }
}
