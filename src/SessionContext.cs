internal class SessionContext
{
}
