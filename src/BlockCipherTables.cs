internal class BlockCipherTables
{
}
