internal class ConstantTypes
{
}
