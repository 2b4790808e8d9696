/// <summary>
/// A packet of a version this reader does not support.
/// </summary>
internal class UnsupportedPacketException : System.Exception
{
    internal UnsupportedPacketException(string message)
        : base(message)
    {
    }
}
