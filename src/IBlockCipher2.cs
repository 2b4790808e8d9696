internal interface IBlockCipher2
{
}
