internal class KeyOwner
{
}
