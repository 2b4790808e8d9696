internal interface TableCipherBase
{
}
