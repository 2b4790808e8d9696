/// <summary>
/// Keeps one shared DefaultStreamTransform instance in a private static field.
/// </summary>
internal sealed class DefaultProvider2 {
    private static readonly IStreamTransform Transform = new DefaultStreamTransform();
}
