/// <summary>
/// A CHOICE among the ASN.1 string types that carries display text.
/// </summary>
internal interface ITextValue
{
}
