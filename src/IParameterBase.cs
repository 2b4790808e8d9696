/// <summary>
/// Marks a holder of handshake parameters.
/// </summary>
internal interface IParameterBase
{
}
