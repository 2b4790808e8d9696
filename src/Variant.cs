internal class Variant
{
}
