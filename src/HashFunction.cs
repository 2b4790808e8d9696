internal class HashFunction
{
}
