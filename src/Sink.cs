internal class Sink
{
}
