internal abstract class VariantBase
{
}
