/// <summary>
/// The packet header format a <see cref="CompressionStream"/> writes: the legacy (old) format,
/// which holds tags up to 15, or the current (new) format.
/// </summary>
internal enum HeaderFormat
{
    Legacy,
    Current
}
