internal class ekt
{
}
