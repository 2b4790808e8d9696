internal class ContentWriter
{
}
