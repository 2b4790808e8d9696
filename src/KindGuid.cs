/*
 * Unit system type with three descriptors coded 240, 241 and 242. The short one is the base unit
 * returned by both GetUnit members, and the medium and long ones also take conversion members from
 * the shared Transforms instance.
 */
using System;

internal readonly partial struct KindGuid : IUnitSystem<KindGuid>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => ShortVariant;

    IUnitDescriptor<KindGuid> IUnitSystem<KindGuid>.GetUnit2() => ShortVariant;

    /// <summary>
    /// The base descriptor carries no transform pair, unlike the two below it.
    /// </summary>
    public static readonly Descriptor5<KindGuid> ShortVariant = new Descriptor5<KindGuid>((ShortCode)240, TextTables.wfg(974116637), TextTables.wfg(4399242));
    public static readonly Descriptor5<KindGuid> MediumVariant = new Descriptor5<KindGuid>((ShortCode)241, TextTables.wfg(974291817), TextTables.wfg(650675035), Transforms.Shared.afwi, Transforms.Shared.afwj, 0);
    public static readonly Descriptor5<KindGuid> LongVariant = new Descriptor5<KindGuid>((ShortCode)242, TextTables.wfg(563613433), TextTables.wfg(243902256), Transforms.Shared.afwk, Transforms.Shared.afwl, 0);

    public string DisplayName
    {
        get
        {
            return TextTables.wfg(1365068645);
        }
    }

    /// <summary>
    /// Returns the same text as DisplayName.
    /// </summary>
    public override string ToString()
    {
        return DisplayName;
    }

    [Serializable]
    private sealed partial class Transforms
    {
        public static readonly Transforms Shared = new Transforms();
    }
}
