internal class CodecOptions
{
}
