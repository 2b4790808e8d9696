internal class BufferedTransform
{
}
