using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal readonly struct KindBytes : IUnitSystem<KindBytes>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Tier1;

    IUnitDescriptor<KindBytes> IUnitSystem<KindBytes>.GetUnit2() => Tier1;

    public static readonly Descriptor5<KindBytes> Tier1 = new Descriptor5<KindBytes>((ShortCode)(byte)130, TextTables.Get(1050879088), TextTables.Get(1809639676));

    /// <summary>
    /// In Tier2 to Tier4 the last argument is three times the power of ten passed to Scale. For
    /// example, 0.1 = 10^-1 pairs with -3, and 0.01 = 10^-2 pairs with -6.
    /// </summary>
    public static readonly Descriptor5<KindBytes> Tier2 = new Descriptor5<KindBytes>((ShortCode)(byte)131, TextTables.Get(1288833539), TextTables.Get(301711494), AngleConstants.Scale(0.1), -3);

    public static readonly Descriptor5<KindBytes> Tier3 = new Descriptor5<KindBytes>((ShortCode)(byte)133, TextTables.Get(1265778674), TextTables.Get(827660711), AngleConstants.Scale(0.01), -6);

    public static readonly Descriptor5<KindBytes> Tier4 = new Descriptor5<KindBytes>((ShortCode)(byte)134, TextTables.Get(1784497286), TextTables.Get(1839072951), AngleConstants.Scale(0.001), -9);

    /// <summary>
    /// Tier5 and Tier6 do not follow the Tier2 to Tier4 pattern, so check both arguments against
    /// each other rather than deriving one from the other.
    /// </summary>
    public static readonly Descriptor5<KindBytes> Tier5 = new Descriptor5<KindBytes>((ShortCode)(byte)135, TextTables.Get(2121145509), TextTables.Get(1980411201), 0.00378541178, -2);

    public static readonly Descriptor5<KindBytes> Tier6 = new Descriptor5<KindBytes>((ShortCode)(byte)136, TextTables.Get(1262014688), TextTables.Get(67354911), AngleConstants.Scale(0.0254), -4);

    /// <summary>
    /// DisplayName does not depend on the instance, so every KindBytes prints the same text through
    /// ToString.
    /// </summary>
    public string DisplayName
    {
        get
        {
            return TextTables.Get(1620183209);
        }
    }

    public override string ToString()
    {
        return DisplayName;
    }
}
