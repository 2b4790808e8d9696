internal class TextDecoder
{
}
