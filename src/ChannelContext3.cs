/*
 * Holds the parts of a signed token. The node, algorithm, primary number and projection are
 * required, and a null for any of them throws ArgumentNullException. The time value, secondary
 * number, filter factory and extensions may be null, and a null flag state becomes
 * FlagState.Default.
 */
using System;

internal sealed class ChannelContext3 : AdapterBase
{
    private readonly NumberWrapper version;
    private readonly DataNode node;
    private readonly SignatureAlgorithm algorithm;
    private readonly NumberWrapper primaryNumber;
    private readonly Projection projection;
    private readonly TimeValue timeValue;
    private readonly FlagState flagState;
    private readonly NumberWrapper secondaryNumber;
    private readonly FilterFactory filterFactory;
    private readonly ExtensionTable extensions;

    public ChannelContext3(DataNode node, SignatureAlgorithm algorithm, NumberWrapper primaryNumber, Projection projection, TimeValue timeValue, FlagState flagState, NumberWrapper secondaryNumber, FilterFactory filterFactory, ExtensionTable extensions)
    {
        // The version is not a parameter, so every instance reports NumberWrapper.Default.
        version = NumberWrapper.Default;
        this.node = node ?? throw new ArgumentNullException(StringTable.Get(2071165295));
        this.algorithm = algorithm ?? throw new ArgumentNullException(StringTable.Get(2071165210));
        this.primaryNumber = primaryNumber ?? throw new ArgumentNullException(StringTable.Get(2071165201));
        this.projection = projection ?? throw new ArgumentNullException(StringTable.Get(2071165196));
        this.timeValue = timeValue;
        this.flagState = flagState ?? FlagState.Default;
        this.secondaryNumber = secondaryNumber;
        this.filterFactory = filterFactory;
        this.extensions = extensions;
    }

    public NumberWrapper Version
    {
        get { return version; }
    }

    /// <summary>
    /// The generation time of the token.
    /// </summary>
    public Projection GetEffectiveTime() => projection;
}
