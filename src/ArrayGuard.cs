internal class ArrayGuard
{
}
