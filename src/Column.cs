/// <summary>
/// A column written by an IRecordWriter.
/// </summary>
internal sealed class Column
{
}
