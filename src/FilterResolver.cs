using System;
using System.Collections.Generic;

/// <summary>
/// A DER SEQUENCE built from elements, arrays or collections of them.
/// </summary>
internal class FilterResolver : BaseWrapper2
{
    public static readonly FilterResolver Empty = new FilterResolver(NameCollection.EmptyItems);

    public FilterResolver(AdapterBase element)
        : base(new[] { element ?? throw new ArgumentNullException(nameof(element)) })
    {
    }

    public FilterResolver(AdapterBase first, AdapterBase second)
        : base(new[] { first ?? throw new ArgumentNullException(nameof(first)), second ?? throw new ArgumentNullException(nameof(second)) })
    {
    }

    /// <summary>
    /// Takes a copy of the array; a null array or element is refused.
    /// </summary>
    public FilterResolver(params AdapterBase[] elements)
        : base(ArrayHelper.IsNullOrContainsNull(elements) ? throw new ArgumentNullException(nameof(elements)) : NameCollection.Copy(elements))
    {
    }

    public FilterResolver(NameCollection elements)
        : base((elements ?? throw new ArgumentNullException(nameof(elements))).GetItems())
    {
    }

    public FilterResolver(IReadOnlyCollection<AdapterBase> elements)
        : base(NameCollection.ToArray(elements ?? throw new ArgumentNullException(nameof(elements))))
    {
    }

    public static FilterResolver Create(AdapterBase element) => new FilterResolver(element);

    public static FilterResolver Create(params AdapterBase[] elements) => elements.Length == 0 ? Empty : new FilterResolver(elements);

    public static FilterResolver Create(NameCollection elements) => elements.Count == 0 ? Empty : new FilterResolver(elements);

    public static FilterResolver Create(IReadOnlyCollection<AdapterBase> elements) => elements.Count == 0 ? Empty : new FilterResolver(elements);

    /// <summary>
    /// Each element converted by the function, in order.
    /// </summary>
    public static FilterResolver Create<T>(IEnumerable<T> elements, Func<T, AdapterBase> convert)
    {
        NameCollection collection = new NameCollection();
        foreach (T element in elements)
        {
            collection.Add(convert(element));
        }
        return new FilterResolver(collection);
    }

    public static FilterResolver CreateFrom<T>(IEnumerable<T> elements, Func<T, AdapterBase> convert) => Create(elements, convert);

    public static FilterResolver FromItems<T>(IEnumerable<T> elements, Func<T, AdapterBase> convert) => Create(elements, convert);

    public static FilterResolver ayky<T>(IEnumerable<T> elements, Func<T, AdapterBase> convert) => Create(elements, convert);

    /// <summary>
    /// Null when there is nothing to hold, for optional fields.
    /// </summary>
    public static FilterResolver CreateOptional(AdapterBase[] elements) => elements == null || elements.Length == 0 ? null : Create(elements);

    public static FilterResolver ayky(params AdapterBase[] elements) => Create(elements);

    public static FilterResolver ayky(NameCollection elements) => Create(elements);

    public static FilterResolver aykz(params AdapterBase[] elements) => Create(elements);

    public static FilterResolver ayky<T>(IReadOnlyCollection<T> elements) where T : AdapterBase => Create(NameCollection.ToArray(elements));

    public static FilterResolver ayky<T>(T[] elements) where T : AdapterBase => Create((AdapterBase[])elements);

    public static FilterResolver FromArray(params AdapterBase[] elements) => Create(elements);

    public static FilterResolver FromElements(params AdapterBase[] elements) => Create(elements);

    public static FilterResolver FromCollection(NameCollection elements) => Create(elements);

    public static FilterResolver FromCollection<T>(IReadOnlyCollection<T> elements) where T : AdapterBase => Create(elements, element => element);

    public static FilterResolver Resolve(params AdapterBase[] elements) => Create(elements);
}
