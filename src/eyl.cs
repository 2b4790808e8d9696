internal class eyl
{
}
