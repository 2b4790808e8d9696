internal class SinkSource
{
}
