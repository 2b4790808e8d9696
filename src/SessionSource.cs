internal class SessionSource
{
}
