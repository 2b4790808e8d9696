/// <summary>
/// Lists and chooses a byte order in the property grid.
/// </summary>
internal sealed class ByteOrderConverter : System.ComponentModel.EnumConverter
{
    public ByteOrderConverter() : base(typeof(App.Charting.ByteOrder2))
    {
    }
}
