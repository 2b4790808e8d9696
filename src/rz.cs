internal class rz
{
}
