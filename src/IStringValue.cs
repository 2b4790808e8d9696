/// <summary>
/// An ASN.1 string type: its value as text.
/// </summary>
internal interface IStringValue
{
    string GetString();
}
