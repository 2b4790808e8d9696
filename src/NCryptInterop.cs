internal class NCryptInterop
{
}
