/// <summary>
/// The icon a question <see cref="StatusReport"/> shows; no named icon is used yet.
/// </summary>
internal enum PromptIcon
{
}
