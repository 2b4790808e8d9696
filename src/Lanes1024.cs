internal class Lanes1024
{
}
