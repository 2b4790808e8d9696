internal class BitMath
{
}
