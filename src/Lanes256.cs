internal class Lanes256
{
}
