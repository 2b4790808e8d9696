internal class Channel2
{
}
