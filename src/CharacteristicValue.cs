using System;
using System.Linq;

/// <summary>
/// A characteristic's value as the describers print it: the raw value (a string array or numbers),
/// its unit name and the number of decimals.
/// </summary>
internal abstract class CharacteristicValue
{
    public object RawValue;

    public string UnitName;

    public int Precision;

    public string[] GetTextValues()
    {
        return (string[])RawValue;
    }

    /// <summary>The raw value's numbers as doubles, whatever their numeric element type.</summary>
    public double[] GetNumericValues()
    {
        if (RawValue is double[] values)
        {
            return values;
        }
        return ((Array)RawValue).Cast<object>().Select(Convert.ToDouble).ToArray();
    }
}
