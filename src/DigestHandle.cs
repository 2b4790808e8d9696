internal class DigestHandle
{
}
