internal class RandomFactory
{
}
