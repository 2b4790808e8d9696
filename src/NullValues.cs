internal class NullValues
{
}
