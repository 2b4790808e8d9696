internal abstract class KeyBase
{
}
