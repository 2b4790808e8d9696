/// <summary>
/// Generic wrapper holding one value of type T behind a read-write Value property.
/// </summary>
internal sealed class Holder2<T> : AssemblyInfo
{
    private T value;

    public T Value
    {
        get
        {
            return value;
        }
        set
        {
            this.value = value;
        }
    }
}
