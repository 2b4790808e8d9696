/// <summary>
/// Key over an int array that stores ArrayHelper.Clone of its input; Equals and GetHashCode both go
/// through ArrayHelper on the stored array, and any other type or null compares unequal.
/// </summary>
internal sealed class IntArrayKey : ValueBase
{
    protected readonly int[] values;

    internal IntArrayKey(int[] values)
    {
        this.values = ArrayHelper.Clone(values);
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
            return true;

        IntArrayKey other = obj as IntArrayKey;
        if (other == null)
            return false;

        return ArrayHelper.AreEqual(values, other.values);
    }

    public override int GetHashCode()
    {
        return ArrayHelper.HashCodeOf(values);
    }
}
