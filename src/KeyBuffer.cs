internal abstract class KeyBuffer
{
}
