/// <summary>
/// Anything that converts to an encodable object: the structures and the primitives.
/// </summary>
internal interface IPosition
{
    CertificateIdentifier GetKey();
}
