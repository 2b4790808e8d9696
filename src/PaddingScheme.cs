internal class PaddingScheme
{
}
