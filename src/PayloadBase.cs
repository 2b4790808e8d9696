/// <summary>
/// Base of the ASN.1 string payloads: an ASN.1 string (see <see cref="Binary"/>).
/// </summary>
internal abstract class PayloadBase : Binary
{
}
