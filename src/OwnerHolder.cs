internal sealed class OwnerHolder
{
    public ObjectRef reference;
}
