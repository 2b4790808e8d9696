/// <summary>
/// The read position of a character stream state.
/// </summary>
internal sealed class Cursor2
{
}
