internal class fux
{
}
