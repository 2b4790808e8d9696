internal class ElementBuffer
{
}
