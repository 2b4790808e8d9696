internal class ContentEnvelope
{
}
