internal class DefaultHashFunction
{
}
