internal interface IBlockMode
{
}
