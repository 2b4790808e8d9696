internal class efq
{
}
