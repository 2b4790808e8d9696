internal class bfe
{
}
