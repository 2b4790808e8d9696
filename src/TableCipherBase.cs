internal interface TableCipherBase
{
    int GetBlockSize();
}
