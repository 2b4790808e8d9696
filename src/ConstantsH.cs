internal class ConstantsH
{
}
