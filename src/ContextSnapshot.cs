internal class ContextSnapshot
{
}
