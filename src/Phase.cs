internal class Phase
{
}
