internal class NumberWrapper
{
}
