internal class bfj
{
}
