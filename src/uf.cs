internal class uf
{
}
