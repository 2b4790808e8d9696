/// <summary>
/// The stream transform DefaultProvider2 shares.
/// </summary>
internal sealed class DefaultStreamTransform : IStreamTransform
{
}
