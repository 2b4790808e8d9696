/// <summary>
/// A record that ProgressReporter sends and OptionalFields asks for.
/// </summary>
internal sealed class TrackedRecord
{
}
