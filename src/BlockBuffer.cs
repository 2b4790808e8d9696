internal class BlockBuffer
{
}
