internal class ValueSource
{
}
