/// <summary>
/// Checks the parameters a handshake is built from.
/// </summary>
internal interface IValidator
{
}
