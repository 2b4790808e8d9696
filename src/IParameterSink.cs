/// <summary>
/// Marks a receiver of handshake parameters.
/// </summary>
internal interface IParameterSink
{
}
