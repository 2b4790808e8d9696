/// <summary>
/// Base of HandleAdapter.
/// </summary>
internal abstract class HandleBase
{
}
