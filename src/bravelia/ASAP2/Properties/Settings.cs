namespace bravelia.ASAP2.Properties
{
    /// <summary>
    /// Options of the ASAP2 reader. StrictParsing selects how names are compared.
    /// </summary>
    public sealed class Settings
    {
        static readonly Settings defaultInstance = new Settings();

        public static Settings GetDefaultInstance()
        {
            return defaultInstance;
        }

        public bool StrictParsing { get; set; }
    }
}
