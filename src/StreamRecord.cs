internal class StreamRecord
{
}
