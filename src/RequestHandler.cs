/*
 * Holds an issuer, three providers, three data sources and one value. The constructor checks the
 * arguments in order and throws ArgumentNullException for the first null one, except
 * secondarySource, which may be null.
 */
using System;

internal sealed partial class RequestHandler : AdapterBase {
    private readonly NumberWrapper version;
    private readonly NameEntry issuer;
    private readonly ProviderWrapper primaryProvider;
    private readonly DataSource2 primarySource;
    private readonly ProviderWrapper secondaryProvider;
    private readonly NumberWrapper value;
    private readonly DataSource2 secondarySource;
    private readonly ProviderWrapper tertiaryProvider;
    private readonly DataSource2 tertiarySource;
    private static readonly NumberWrapper DefaultVersion = NumberWrapper.Default;
    public RequestHandler(NameEntry issuer, ProviderWrapper primaryProvider, DataSource2 primarySource, ProviderWrapper secondaryProvider, NumberWrapper value, DataSource2 secondarySource, ProviderWrapper tertiaryProvider, DataSource2 tertiarySource) {
        // The version comes from the static default, not from any argument; the value argument is
        // stored separately below.
        this.version = DefaultVersion;
        if (issuer == null)
            throw new ArgumentNullException(StringTable.GetString(2071192396));

        this.issuer = issuer;
        if (primaryProvider == null)
            throw new ArgumentNullException(StringTable.GetString(2071192443));

        this.primaryProvider = primaryProvider;
        if (primarySource == null)
            throw new ArgumentNullException(StringTable.GetString(2071192438));

        this.primarySource = primarySource;
        this.secondaryProvider = secondaryProvider ?? throw new ArgumentNullException(StringTable.GetString(2071192429));
        // value is checked for null first and only then passed through CheckValue, and
        // CheckValue's result is what gets stored.
        this.value = CheckValue(value ?? throw new ArgumentNullException(StringTable.GetString(2071192344)));
        this.secondarySource = secondarySource;
        this.tertiaryProvider = tertiaryProvider ?? throw new ArgumentNullException(StringTable.GetString(2071192343));
        this.tertiarySource = tertiarySource ?? throw new ArgumentNullException(StringTable.GetString(2071192322));
    }
}
