/// <summary>
/// Marks a session that processes protocol blocks.
/// </summary>
internal interface IBlockProcessor
{
}
