/// <summary>
/// Reads the elements of a constructed ASN.1 value one at a time; null after the last.
/// </summary>
internal interface EnumeratorBase2
{
    IPosition NextElement();
}
