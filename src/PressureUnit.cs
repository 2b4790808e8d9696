#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal readonly struct PressureUnit : IUnitSystem<PressureUnit>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Pascal;

    IUnitDescriptor<PressureUnit> IUnitSystem<PressureUnit>.GetUnit2() => Pascal;

    public string DisplayName
    {
        get { return TextTables.wfg(2087041536); }
    }

    public override string ToString()
    {
        var result = ((IUnitSystem<PressureUnit>)this).DisplayName;
        return result;
    }

    public static readonly Descriptor5<PressureUnit> Pascal = new Descriptor5<PressureUnit>(ShortCode.Pascal, TextTables.wfg(850179133), TextTables.wfg(1434465432));

    public static readonly Descriptor5<PressureUnit> Kilopascal = new Descriptor5<PressureUnit>(ShortCode.Kilopascal, mo.Kilo);

    public static readonly Descriptor5<PressureUnit> Megapascal = new Descriptor5<PressureUnit>(ShortCode.Megapascal, mo.Mega);

    /// <summary>
    /// Each non-SI unit carries its size in pascals and a precision count. For example 1 psi is
    /// 6894.757 Pa, and 1 bar is 100000 Pa.
    /// </summary>
    public static readonly Descriptor5<PressureUnit> InchesOfMercury = new Descriptor5<PressureUnit>(ShortCode.InchesOfMercury, TextTables.wfg(409773862), TextTables.wfg(1966214321), 3386.389, 4);

    public static readonly Descriptor5<PressureUnit> PoundsPerSquareInch = new Descriptor5<PressureUnit>(ShortCode.PoundsPerSquareInch, TextTables.wfg(2010581598), TextTables.wfg(1511511056), 6894.757, 4);

    public static readonly Descriptor5<PressureUnit> Bar = new Descriptor5<PressureUnit>(ShortCode.Bar, TextTables.wfg(600965144), TextTables.wfg(340522569), 100000.0, 5);

    public static readonly Descriptor5<PressureUnit> MillimetersOfMercury = new Descriptor5<PressureUnit>(ShortCode.MillimetersOfMercury, TextTables.wfg(1548889454), TextTables.wfg(1433029281), 133.322, 3);
}
