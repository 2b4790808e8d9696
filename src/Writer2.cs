internal class Writer2
{
}
