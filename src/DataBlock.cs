internal abstract class DataBlock
{
}
