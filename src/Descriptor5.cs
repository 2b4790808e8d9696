/*
 * Describes one unit of measure in the unit system T0: its code, display name, the text shown with
 * values, a function pair converting into and out of the system's base unit, and a display
 * precision. Every constructor chain ends in the full constructor, which registers the instance
 * with fqd under its code, so building a descriptor has that side effect. The narrower
 * constructors only choose the conversion pair: identity, multiply and divide by a factor, or a
 * factor of ten to the power of a prefix.
 */
using System;

internal sealed class Descriptor5<T0> : IUnitDescriptor<T0>, IDisplayable where T0 : struct, IUnitSystem<T0>
{
    /// <summary>
    /// A static field exists once per closed generic type, so all descriptors of the same T0 share
    /// this boxed default of the system struct; CompuType and GetSystem both return it.
    /// </summary>
    private static readonly IUnitSystem<T0> compuType = default(T0);

    private ShortCode displayPair;

    private string displayName;

    private string unitString;

    /// <summary>
    /// To the base unit and back: with factor 1000, To1UnitFunc takes 2.5 to 2500 and From1UnitFunc
    /// takes 2500 back to 2.5.
    /// </summary>
    private Func<double, double> to1UnitFunc;

    private Func<double, double> from1UnitFunc;

    private int displayPrecision;

    public ShortCode DisplayPair
    {
        get
        {
            return displayPair;
        }
        private set
        {
            displayPair = value;
        }
    }

    /// <summary>
    /// The explicit implementation lets IDisplayable callers reach the system without knowing T0.
    /// </summary>
    IUnitProvider IDisplayable.CompuType
    {
        get
        {
            return CompuType;
        }
    }

    public string DisplayName
    {
        get
        {
            return displayName;
        }
        private set
        {
            displayName = value;
        }
    }

    public IUnitSystem<T0> CompuType
    {
        get
        {
            return compuType;
        }
    }

    public string UnitString
    {
        get
        {
            return unitString;
        }
        private set
        {
            unitString = value;
        }
    }

    public Func<double, double> To1UnitFunc
    {
        get
        {
            return to1UnitFunc;
        }
        private set
        {
            to1UnitFunc = value;
        }
    }

    public Func<double, double> From1UnitFunc
    {
        get
        {
            return from1UnitFunc;
        }
        private set
        {
            from1UnitFunc = value;
        }
    }

    public int DisplayPrecision
    {
        get
        {
            return displayPrecision;
        }
        private set
        {
            displayPrecision = value;
        }
    }

    /// <summary>
    /// Precision defaults to 0 when the caller leaves it out.
    /// </summary>
    internal Descriptor5(ShortCode displayPair, string displayName, string unitString, Func<double, double> to1UnitFunc, Func<double, double> from1UnitFunc, int displayPrecision = 0)
    {
        DisplayPair = displayPair;
        DisplayName = displayName;
        UnitString = unitString;
        To1UnitFunc = to1UnitFunc;
        From1UnitFunc = from1UnitFunc;
        DisplayPrecision = displayPrecision;
        // Comes last, so the instance is registered with every field already set.
        fqd.Register(displayPair, this);
    }

    public override string ToString()
    {
        return UnitString;
    }

    /// <summary>
    /// The base unit of its system: values convert unchanged.
    /// </summary>
    internal Descriptor5(ShortCode displayPair, string displayName, string unitString)
        : this(displayPair, displayName, unitString, value => value, value => value, 0)
    {
    }

    /// <summary>
    /// Lets callers give the code as a plain integer, cast to ShortCode.
    /// </summary>
    internal Descriptor5(int displayPair, string displayName, string unitString)
        : this((ShortCode)displayPair, displayName, unitString)
    {
    }

    /// <summary>
    /// A unit whose size is the given factor of the base unit, so a value times the factor is the
    /// value in the base unit.
    /// </summary>
    internal Descriptor5(ShortCode displayPair, string displayName, string unitString, double factor, int displayPrecision)
        : this(displayPair, displayName, unitString, value => value * factor, value => value / factor, displayPrecision)
    {
    }

    /// <summary>
    /// The base unit raised to a power, a unit of its own named by its code.
    /// </summary>
    internal Descriptor5(ShortCode displayPair, OptionLevel power)
        : this(displayPair, displayPair.ToString(), displayPair.ToString())
    {
    }

    internal Descriptor5(int displayPair, OptionLevel power)
        : this((ShortCode)displayPair, power)
    {
    }

    /// <summary>
    /// The base unit with a decimal prefix (Kilo: a thousand base units).
    /// </summary>
    internal Descriptor5(ShortCode displayPair, mo prefix)
        : this(displayPair, displayPair.ToString(), displayPair.ToString(), System.Math.Pow(10, (int)prefix), 0)
    {
    }

    /// <summary>
    /// The given name serves as both display name and unit text, and the factor is ten to the
    /// prefix's integer value: a value of 3 gives 1000, so 0.5 of this unit converts to 500 base
    /// units, while -3 gives 0.001.
    /// </summary>
    internal Descriptor5(ShortCode displayPair, string displayName, mo prefix)
        : this(displayPair, displayName, displayName, System.Math.Pow(10, (int)prefix), 0)
    {
    }

    /// <summary>
    /// Returns the same shared instance as CompuType.
    /// </summary>
    public IUnitSystem<T0> GetSystem()
    {
        return compuType;
    }

    public string GetDisplayText()
    {
        return UnitString;
    }

    public string GetDisplayName() => DisplayName;

    /// <summary>
    /// Gives the system as its non-generic provider, as the explicit IDisplayable.CompuType does.
    /// </summary>
    public IUnitProvider GetUnitProvider() => CompuType;
}
