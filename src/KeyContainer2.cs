internal class KeyContainer2
{
}
