/// <summary>
/// A packet whose contents cannot be read.
/// </summary>
internal class PacketException : System.IO.IOException
{
    internal PacketException(string message)
        : base(message)
    {
    }

    internal PacketException(string message, System.Exception innerException)
        : base(message, innerException)
    {
    }
}
