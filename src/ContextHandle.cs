internal class ContextHandle
{
}
