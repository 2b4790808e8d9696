/// <summary>
/// Entry log of DecodedPayload records whose file name comes from the string table and whose CSV
/// header is Time, Bus, Name, Data.
/// </summary>
internal sealed class ApplicationLog : EntryLog<DecodedPayload> {
    private static ApplicationLog instance;
    public override string LogFileName {
        get {
            return StringTable.Get(2071428475);
        }
    }

    public override string GetLogHeader() {
        return "Time,Bus,Name,Data";
    }
}
