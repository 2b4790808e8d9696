internal class ConstantsC
{
}
