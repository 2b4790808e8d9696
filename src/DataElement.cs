/// <summary>
/// A data element of a software component.
/// </summary>
public sealed class DataElement : ShortNamedSpec
{
}
