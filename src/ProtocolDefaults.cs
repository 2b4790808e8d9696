/// <summary>
/// Four settings with defaults: the parameterless constructor uses BasePrimary, BaseSecondary,
/// PrimaryLimit (20) and NoLimit (NumberWrapper.Default), and the other constructor substitutes the
/// same default for each null argument. BaseSecondary is built on BasePrimary, so it must be
/// declared after it, and DefaultSecondary is the same instance as BaseSecondary.
/// </summary>
internal sealed class ProtocolDefaults : AdapterBase
{
    private readonly ProviderWrapper primaryProvider;
    private readonly ProviderWrapper secondaryProvider;
    private readonly NumberWrapper limit;
    private readonly NumberWrapper trailer;

    public ProtocolDefaults()
    {
        primaryProvider = BasePrimary;
        secondaryProvider = BaseSecondary;
        limit = PrimaryLimit;
        trailer = NoLimit;
    }

    public ProtocolDefaults(ProviderWrapper primaryProvider, ProviderWrapper secondaryProvider, NumberWrapper limit, NumberWrapper trailer)
    {
        this.primaryProvider = primaryProvider ?? BasePrimary;
        this.secondaryProvider = secondaryProvider ?? BaseSecondary;
        this.limit = limit ?? PrimaryLimit;
        this.trailer = trailer ?? NoLimit;
    }

    public static readonly ProviderWrapper BasePrimary = new ProviderWrapper(ConstantsA.PrimaryIdentifier, NullValues.Instance);
    public static readonly ProviderWrapper BaseSecondary = new ProviderWrapper(ConstantTypes.SecondaryIdentifier, BasePrimary);
    public static readonly ProviderWrapper DefaultSecondary = BaseSecondary;
    public static readonly NumberWrapper PrimaryLimit = NumberWrapper.ValueOf(20);
    public static readonly NumberWrapper NoLimit = NumberWrapper.Default;
}
