internal class FieldDescriptor
{
}
