internal class HashBuffer
{
}
