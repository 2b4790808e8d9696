/// <summary>
/// The buttons a question <see cref="StatusReport"/> offers; no named choice is used yet.
/// </summary>
internal enum PromptButtons
{
}
