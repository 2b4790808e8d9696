/*
 * Holds a non-empty list of ValidationFailure elements. It can be built from a generic sequence,
 * one element, or an array, and ToString prints one line per element.
 */
using System;
using System.Text;

internal sealed class ExtensionSequence
    : AdapterBase
{
    private readonly FilterResolver elements;

    /// <summary>
    /// Without an access modifier this constructor is private. It rejects an empty sequence and
    /// converts each element through ValidationFailure.GetInstance.
    /// </summary>
    ExtensionSequence(BaseWrapper2 parameters)
    {
        if (parameters.Count < 1)
            throw new ArgumentException("Bad sequence size", "parameters");

        elements = FilterResolver.Create(
            parameters,
            element => ValidationFailure.GetInstance(element));
    }

    public ExtensionSequence(
        ValidationFailure @params)
    {
        // A single element is wrapped as a one-item list; null throws at once.
        elements = FilterResolver.Create(@params ?? throw new ArgumentNullException(nameof(@params)));
    }

    public ExtensionSequence(
        ValidationFailure[] @params)
    {
        // The null check covers both the array and its items, and runs before the length check. An
        // empty array then fails as a bad size.
        if (ArrayHelper.IsNullOrContainsNull(@params))
            throw new ArgumentNullException(nameof(@params), "Array is null or holds a null element");
        if (@params.Length < 1)
            throw new ArgumentException("Bad sequence size", nameof(@params));

        elements = FilterResolver.Create(@params);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder("Agreed encryption parameters: ");
        sb.AppendLine();

        // Prints elements in stored order, each on its own line with an "element:" prefix.
        foreach (ValidationFailure element in elements)
            sb.Append("  element: ").Append(element).AppendLine();

        return sb.ToString();
    }
}
