internal class Wrappers
{
}
