internal class ExternalDescriptor
{
}
