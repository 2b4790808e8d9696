/// <summary>
/// Static holder for a label, an int array of counts, a size and an array of FingerprintSource
/// points. Four private ITransformer types only capture their constructor arguments: a
/// FingerprintSource with a count and a flag; a ColumnLayout with a flag and an IConverter; a
/// FingerprintSource with an IConverter, a ColumnLayout and a flag; and an IFieldFactory with a
/// count. The class is abstract, so it is never instantiated directly, and its members are static
/// or nested.
/// </summary>
internal abstract class StaticTables
{
    public static readonly string Label;

    private static readonly int[] counts;
    private static readonly int size;
    private static readonly FingerprintSource[] points;

    private sealed class ItemTuple : ITransformer
    {
        private readonly FingerprintSource item;
        private readonly int count;
        private readonly bool flag;

        internal ItemTuple(FingerprintSource item, int count, bool flag)
        {
            this.item = item;
            this.count = count;
            this.flag = flag;
        }
    }

    private sealed class ItemFlagTuple : ITransformer
    {
        private readonly ColumnLayout layout;
        private readonly bool flag;
        private readonly IConverter converter;

        internal ItemFlagTuple(ColumnLayout layout, bool flag, IConverter converter)
        {
            this.layout = layout;
            this.flag = flag;
            this.converter = converter;
        }
    }

    private sealed class ItemAndFlagsTuple : ITransformer
    {
        private readonly FingerprintSource item;
        private readonly IConverter converter;
        private readonly ColumnLayout layout;
        private readonly bool flag;

        internal ItemAndFlagsTuple(FingerprintSource item, IConverter converter, ColumnLayout layout, bool flag)
        {
            this.item = item;
            this.converter = converter;
            this.layout = layout;
            this.flag = flag;
        }
    }

    private sealed class ItemCountTuple : ITransformer
    {
        private readonly IFieldFactory factory;
        private readonly int count;

        internal ItemCountTuple(IFieldFactory factory, int count)
        {
            this.factory = factory;
            this.count = count;
        }
    }
}
