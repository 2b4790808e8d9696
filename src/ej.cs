internal class ej
{
}
