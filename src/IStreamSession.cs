/// <summary>
/// A pending read or write state of a secure channel.
/// </summary>
internal interface IStreamSession
{
}
