internal class DefaultHashFunction : HashFunction
{
}
