/// <summary>
/// Reader of the elements of an encoded sequence, one after the other; null once none is left.
/// </summary>
internal interface SecureBuffer
{
    /// <summary>Reads the next element.</summary>
    IPosition ReadNext();

    /// <summary>Reads the next element, where the caller expects an ordinary element.</summary>
    IPosition GetElement();

    /// <summary>Reads the next element, which is the version number.</summary>
    NumberWrapper GetVersion();
}
