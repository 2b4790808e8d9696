internal class ConstantsE
{
}
