/// <summary>
/// Finds the digest algorithm that goes with a signature or digest identifier.
/// </summary>
internal interface Logger
{
}
