internal class vx
{
}
