internal class Owner2
{
}
