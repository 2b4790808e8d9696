/// <summary>
/// The VARIANT_CODING node of an ASAP2 module.
/// </summary>
public sealed class VariantCoding : DescribedBase
{
}
