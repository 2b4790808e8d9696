/// <summary>
/// The answer of a web-API job that only sends arguments and expects a status back.
/// </summary>
internal class RequestArgs : UnlockResponse
{
}
