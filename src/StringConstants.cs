/// <summary>
/// Four private texts loaded from StringTable once, when the class is first initialised.
/// </summary>
internal static class StringConstants
{
    private static readonly string firstText = StringTable.Get(2071062904);
    private static readonly string secondText = StringTable.Get(2071062970);
    private static readonly string thirdText = StringTable.Get(2071062668);
    private static readonly string fourthText = StringTable.Get(2071062830);
}
