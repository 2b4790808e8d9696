internal class Transcoder
{
}
