internal class Lanes512
{
}
