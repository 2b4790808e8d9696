using System;

#pragma warning disable CS0660, CS0661

/// <summary>Conversion class conversion_double</summary>
/// <remarks>By using this class, you are able to perform conversions of eldevoMagnitude data. Also, this class allows you to create
/// new eldevoMagnitude data at runtime.</remarks>
internal readonly partial struct Quantity :
  IUnitValue,
  IComparable<IUnitValue>,
  IEquatable<IUnitValue>
{
  /// <summary>Constructor conversion_double</summary>
  /// <param name="val">New eldevoMagnitude data value</param>
  /// <param name="unit">eldevoMagnitude data unit</param>
  /// <exception cref="ArgumentNullException">if <paramref name="unit" /> is <see langword="null" /></exception>
  /// <remarks>A new instance of this conversion_double class is initialized with the passed new value and unit</remarks>
  public Quantity(double val, IDisplayable unit)
  {
    if (unit == null)
      throw new ArgumentNullException();
    this.val = val;
    _unit = unit;
  }

  /// <summary>Constructor conversion_double</summary>
  /// <param name="val">New eldevoMagnitude data value</param>
  /// <param name="unit">eldevoMagnitude data unit</param>
  /// <exception cref="ArgumentNullException">if <paramref name="unit" /> is <see langword="null" /></exception>
  /// <remarks>A new instance of this conversion_double class is initialized with the passed new value and unit</remarks>
  public Quantity(decimal val, IDisplayable unit)
  {
    if (unit == null)
      throw new ArgumentNullException();
    // Converting decimal to double can lose digits beyond double precision.
    this.val = (double)val;
    _unit = unit;
  }

  /// <summary>Constructor conversion_double</summary>
  /// <param name="val">New eldevoMagnitude data value</param>
  /// <param name="unit">eldevoMagnitude data unit</param>
  /// <exception cref="ArgumentNullException">if <paramref name="unit" /> is <see langword="null" /></exception>
  /// <remarks>A new instance of this conversion_double class is initialized with the passed new value and unit</remarks>
  public Quantity(long val, IDisplayable unit)
  {
    if (unit == null)
      throw new ArgumentNullException();
    this.val = (double)val;
    _unit = unit;
  }

  /// <summary>Constructor conversion_double</summary>
  /// <param name="val">New eldevoMagnitude data value</param>
  /// <param name="unit">eldevoMagnitude data unit</param>
  /// <exception cref="ArgumentNullException">if <paramref name="unit" /> is <see langword="null" /></exception>
  /// <remarks>A new instance of this conversion_double class is initialized with the passed new value and unit</remarks>
  public Quantity(string val, IDisplayable unit)
  {
    if (unit == null)
      throw new ArgumentNullException();
    // A string that fails to parse leaves the value at 0 rather than throwing.
    double.TryParse(val, out this.val);
    _unit = unit;
  }

  /// <summary>Gets eldevoMagnitude data unit</summary>
  public IDisplayable Unit => _unit;

  /// <summary>Checks for equality among conversion_doubles</summary>
  /// <param name="other"></param>
  public bool Equals(Quantity other) => Math.Round(GetBase(), 10).Equals(Math.Round(other.GetBase(), 10));

  /// <summary>Checks for equality among conversion_doubles</summary>
  /// <param name="obj"></param>
  public override bool Equals(object obj)
  {
    if (obj == null)
      return false;
    // Only an exact Quantity matches here; other IUnitValue types are rejected even when the ==
    // operator would call them equal.
    if (obj.GetType() != typeof(Quantity))
      return false;
    return Equals((Quantity)obj);
  }

  /// <summary>Gets hash code</summary>
  public override int GetHashCode() => Math.Round(GetBase(), 10).GetHashCode();

  /// <summary>Returns eldevoMagnitude data as string</summary>
  public override string ToString() => string.Format(TextTables.GetString(984531585), (object)val, (object)_unit.GetDisplayText()).Trim();

  /// <summary><c>+</c> operator for conversion_double</summary>
  public static Quantity operator +(Quantity x, Quantity y)
  {
    // A unitless left side takes the right side's unit and its raw value, with no conversion.
    if (x._unit == KindTime.None && y._unit != KindTime.None)
      return new Quantity(x.val + y.GetValue(), y._unit);
    // A unitless right side is added as a raw number in the left side's unit.
    if (x._unit != KindTime.None && y._unit == KindTime.None)
      return new Quantity(x.val + y.GetValue(), x._unit);
    // Otherwise the right side is converted into the left unit, and the result always keeps the
    // left unit.
    return new Quantity(x.val + y.GetValue(x._unit), x._unit);
  }

  /// <summary><c>+</c> operator for conversion_double and eldevoMagnitude data</summary>
  public static Quantity operator +(Quantity x, IUnitValue y)
  {
    // Same unit rules as the Quantity overload, applied to any IUnitValue.
    if (x._unit == KindTime.None && y.Unit != KindTime.None)
      return new Quantity(x.val + y.GetValue(), y.Unit);
    if (x._unit != KindTime.None && y.Unit == KindTime.None)
      return new Quantity(x.val + y.GetValue(), x._unit);
    return new Quantity(x.val + y.GetValue(x._unit), x._unit);
  }

  /// <summary><c>-</c> operator for conversion_double</summary>
  public static Quantity operator -(Quantity x, Quantity y)
  {
    // Subtraction follows the same unit rules as addition; with both units set, the result is in
    // x's unit.
    if (x._unit == KindTime.None && y._unit != KindTime.None)
      return new Quantity(x.val - y.GetValue(), y._unit);
    if (x._unit != KindTime.None && y._unit == KindTime.None)
      return new Quantity(x.val - y.GetValue(), x._unit);
    return new Quantity(x.val - y.GetValue(x._unit), x._unit);
  }

  /// <summary><c>-</c> operator for conversion_double and eldevoMagnitude data</summary>
  public static Quantity operator -(Quantity x, IUnitValue y)
  {
    // Same unit rules for any IUnitValue on the right side.
    if (x._unit == KindTime.None && y.Unit != KindTime.None)
      return new Quantity(x.val - y.GetValue(), y.Unit);
    if (x._unit != KindTime.None && y.Unit == KindTime.None)
      return new Quantity(x.val - y.GetValue(), x._unit);
    return new Quantity(x.val - y.GetValue(x._unit), x._unit);
  }

  /// <summary><c>*</c> operator for conversion_double</summary>
  public static Quantity operator *(double d, Quantity x) => new Quantity(d * x.val, x._unit);

  /// <summary><c>*</c> operator for conversion_double</summary>
  public static Quantity operator *(Quantity x, double d) => new Quantity(x.val * d, x._unit);

  /// <summary><c>/</c> operator for conversion_double</summary>
  public static Quantity operator /(Quantity x, double d) => new Quantity(x.val / d, x._unit);
  #region SIGN OPERATORS

  /// <summary><c>&lt;</c> operator for conversion_double</summary>
  public static bool operator <(Quantity x, Quantity y) => Math.Round(x.GetBase(), 10) < Math.Round(y.GetBase(), 10);

  /// <summary><c>&lt;</c> operator for conversion_double</summary>
  public static bool operator <(Quantity x, IUnitValue y) => Math.Round(x.GetBase(), 10) < Math.Round(y.GetBase(), 10);

  /// <summary><c>&gt;</c> operator for conversion_double</summary>
  public static bool operator >(Quantity x, Quantity y) => Math.Round(x.GetBase(), 10) > Math.Round(y.GetBase(), 10);

  /// <summary><c>&gt;</c> operator for conversion_double</summary>
  public static bool operator >(Quantity x, IUnitValue y) => Math.Round(x.GetBase(), 10) > Math.Round(y.GetBase(), 10);

  /// <summary><c>&lt;=</c> operator for conversion_double</summary>
  public static bool operator <=(Quantity x, Quantity y) => Math.Round(x.GetBase(), 10) <= Math.Round(y.GetBase(), 10);

  /// <summary><c>&lt;=</c> operator for conversion_double</summary>
  public static bool operator <=(Quantity x, IUnitValue y) => Math.Round(x.GetBase(), 10) <= Math.Round(y.GetBase(), 10);

  /// <summary><c>&gt;=</c> operator for conversion_double</summary>
  public static bool operator >=(Quantity x, Quantity y) => Math.Round(x.GetBase(), 10) >= Math.Round(y.GetBase(), 10);

  /// <summary><c>&gt;=</c> operator for conversion_double</summary>
  public static bool operator >=(Quantity x, IUnitValue y) => Math.Round(x.GetBase(), 10) >= Math.Round(y.GetBase(), 10);

  /// <summary><c>==</c> operator for conversion_double</summary>
  public static bool operator ==(Quantity x, Quantity y) => Math.Round(x.GetBase(), 10) == Math.Round(y.GetBase(), 10);

  /// <summary><c>==</c> operator for conversion_double and eldevoMagnitude data</summary>
  public static bool operator ==(Quantity x, IUnitValue y)
  {
    // A null IUnitValue is never equal to a Quantity.
    if (y == null)
      return false;
    return Math.Round(x.GetBase(), 10) == Math.Round(y.GetBase(), 10);
  }

  /// <summary><c>!=</c> operator for conversion_double</summary>
  public static bool operator !=(Quantity x, Quantity y) => !(x == y);

  /// <summary><c>!=</c> operator for conversion_double</summary>
  public static bool operator !=(Quantity x, IUnitValue y) => !(x == y);
  #endregion

  private readonly double val;

  private readonly IDisplayable _unit;

  public double GetValue() => val;

  /// <summary>
  /// The value in another unit of the same unit system; a unit of another system throws.
  /// </summary>
  public double GetValue(IDisplayable unit)
  {
    if (unit == null)
      throw new ArgumentNullException();
    if (unit == _unit)
      return val;
    if (!Equals(unit.CompuType, _unit.CompuType))
      throw new InvalidOperationException(unit.GetDisplayText() + " is no unit of " + _unit.CompuType?.DisplayName);
    return unit.From1UnitFunc(GetBase());
  }

  /// <summary>
  /// The value in the base unit of its unit system.
  /// </summary>
  public double GetBase() => _unit.To1UnitFunc(val);

  public int CompareTo(IUnitValue other)
  {
    if (other == null)
      return 1;
    return Math.Round(GetBase(), 10).CompareTo(Math.Round(other.GetBase(), 10));
  }

  public bool Equals(IUnitValue other) => other != null && Math.Round(GetBase(), 10).Equals(Math.Round(other.GetBase(), 10));
}
