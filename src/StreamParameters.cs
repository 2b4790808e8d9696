internal class StreamParameters
{
}
