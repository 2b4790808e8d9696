using System.IO;

/// <summary>
/// Thrown when a stream delivers more data than its declared length.
/// </summary>
internal sealed class DataLimitException : IOException
{
    internal DataLimitException(string message)
        : base(message)
    {
    }
}
