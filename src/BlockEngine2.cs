internal class BlockEngine2
{
}
