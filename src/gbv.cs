internal class gbv
{
}
