internal class StreamRegistry
{
}
