/// <summary>
/// A packet that breaks the format.
/// </summary>
internal class PacketFormatException : System.IO.IOException
{
    internal PacketFormatException(string message)
        : base(message)
    {
    }

    internal PacketFormatException(string message, System.Exception innerException)
        : base(message, innerException)
    {
    }
}
