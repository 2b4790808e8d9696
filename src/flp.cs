internal class flp
{
}
