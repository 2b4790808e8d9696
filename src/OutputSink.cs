internal class OutputSink
{
}
