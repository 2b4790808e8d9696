internal class Guard
{
}
