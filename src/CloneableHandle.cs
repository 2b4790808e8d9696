/// <summary>
/// A cloneable handle around one AdapterBase. Clone passes inner through EncodedWrapper.opg and
/// builds a new handle from the result. Equals and GetHashCode both defer to inner, so two handles
/// compare and hash exactly as their inner objects do.
/// </summary>
internal sealed class CloneableHandle : KeyedBase<KeyBlock2>, System.ICloneable
{
    internal readonly AdapterBase inner;

    public CloneableHandle(EncodedWrapper source)
    {
        this.inner = source.opg();
    }

    public CloneableHandle(Grammar grammar)
    {
        this.inner = new ContextBinding3(new NameResolver(new FilterFactory(grammar)));
    }

    public object Clone()
    {
        return new CloneableHandle(EncodedWrapper.opg(this.inner));
    }

    public override bool Equals(object obj)
    {
        if (obj == (object)this)
        {
            return true;
        }
        CloneableHandle other = obj as CloneableHandle;
        if (other == null)
        {
            return false;
        }
        return this.inner.Equals(other.inner);
    }

    public override int GetHashCode()
    {
        return this.inner.GetHashCode();
    }
}
