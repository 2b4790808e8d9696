/// <summary>
/// Makes the streams that content is read from or written to.
/// </summary>
internal interface IStreamFactory
{
}
