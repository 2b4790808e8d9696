/// <summary>
/// A JobBase specialised for RequestArgs that adds no members of its own.
/// </summary>
internal sealed class ParameterBridge
    : JobBase<RequestArgs>
{
}
