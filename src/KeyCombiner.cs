internal class KeyCombiner
{
}
