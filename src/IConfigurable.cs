/// <summary>
/// One piece of an ASN.1 encoding that knows its length in bytes.
/// </summary>
internal interface IConfigurable
{
    int GetLength();
}
