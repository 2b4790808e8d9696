/*
 * Holds a non-empty list of GeneralName values. It can be built from a generic sequence, one name,
 * or an array, and ToString prints one line per name.
 */
using System;
using System.Text;

internal sealed class GeneralNameSequence
    : AdapterBase
{
    private readonly FilterResolver names;

    /// <summary>
    /// Without an access modifier this constructor is private. It rejects an empty sequence and
    /// converts each element through GeneralName.GetInstance.
    /// </summary>
    GeneralNameSequence(BaseWrapper2 parameters)
    {
        if (parameters.Count < 1)
            throw new ArgumentException("Bad sequence size", "parameters");

        names = FilterResolver.Create(
            parameters,
            element => GeneralName.GetInstance(element));
    }

    public GeneralNameSequence(GeneralName counterStart)
    {
        // A single name becomes a one-item list; null throws, reported as counterStart.
        names = FilterResolver.Create(counterStart ?? throw new ArgumentNullException("counterStart"));
    }

    public GeneralNameSequence(
        GeneralName[] counterStart)
    {
        // The null check covers both the array and its items, and runs before the length check,
        // which rejects an empty array.
        if (ArrayHelper.IsNullOrContainsNull(counterStart))
            throw new ArgumentNullException("counterStart", "Array is null or holds a null element");
        if (counterStart.Length < 1)
            throw new ArgumentException("Bad sequence size", "counterStart");

        names = FilterResolver.Create(counterStart);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder("AsymmetricValue: ");
        sb.AppendLine();

        // Prints names in stored order, each on its own line with an "element:" prefix.
        foreach (GeneralName element in names)
            sb.Append("  element: ").Append(element).AppendLine();

        return sb.ToString();
    }
}
