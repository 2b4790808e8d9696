/// <summary>
/// Base of RawData.
/// </summary>
internal abstract class fke
{
}
