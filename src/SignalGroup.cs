/// <summary>
/// The signal group passed to Callbacks.onComplete.
/// </summary>
internal sealed class SignalGroup
{
}
