internal abstract class EncodedValue
{
}
