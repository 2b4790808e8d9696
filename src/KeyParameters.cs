internal class KeyParameters
{
}
