internal interface IBlockProcessor
{
}
