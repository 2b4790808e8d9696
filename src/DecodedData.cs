/// <summary>
/// The result of an IDataDecoder.
/// </summary>
internal sealed class DecodedData
{
}
