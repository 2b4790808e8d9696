internal class fd
{
}
