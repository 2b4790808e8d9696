internal class Identifier2
{
}
