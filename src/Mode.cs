internal class Mode
{
}
