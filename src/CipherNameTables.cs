internal class CipherNameTables
{
}
