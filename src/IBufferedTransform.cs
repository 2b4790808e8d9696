internal interface IBufferedTransform
{
}
