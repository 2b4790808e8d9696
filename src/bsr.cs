internal class bsr
{
}
