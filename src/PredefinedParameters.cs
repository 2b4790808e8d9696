using Org.BouncyCastle.Math;

internal sealed partial class PredefinedParameters
{
	/// <summary>
	/// Each curve name is declared just above the field built from it, because static fields
	/// initialise in text order and a later name would still be null.
	/// </summary>
	// The generator of every group here: RFC 2409, 3526 and 7919 all use g = 2 with a safe prime.
	private static readonly BigInteger two = BigInteger.Two;

	private static readonly string curveAName = StringTable.Decode(2071122285);

	public static readonly Message CurveA = CreateNamed(curveAName);

	private static readonly string curveBName = StringTable.Decode(2071125668);

	public static readonly Message CurveB = CreateNamed(curveBName);

	private static readonly string curve200Name = StringTable.Decode(2071125855);

	private static readonly int curve200Bits = 200;

	public static readonly Message Curve200 = CreateSized(curve200Name, curve200Bits);

	private static readonly string curve225Name = StringTable.Decode(2071125462);

	private static readonly int curve225Bits = 225;

	public static readonly Message Curve225 = CreateSized(curve225Name, curve225Bits);

	private static readonly string curve275Name = StringTable.Decode(2071124937);

	private static readonly int curve275Bits = 275;

	public static readonly Message Curve275 = CreateSized(curve275Name, curve275Bits);

	private static readonly string curve325Name = StringTable.Decode(2071078592);

	private static readonly int curve325Bits = 325;

	public static readonly Message Curve325 = CreateSized(curve325Name, curve325Bits);

	private static readonly string curve375Name = StringTable.Decode(2071077627);

	private static readonly int curve375Bits = 375;

	public static readonly Message Curve375 = CreateSized(curve375Name, curve375Bits);

	private static readonly string curve400Name = StringTable.Decode(2071080178);

	private static readonly int curve400Bits = 400;

	public static readonly Message Curve400 = CreateSized(curve400Name, curve400Bits);

	/// <summary>
	/// These are aliases of CurveA and CurveB, not new instances, so they compare equal by
	/// reference.
	/// </summary>
	public static readonly Message DefaultCurveA = CurveA;

	public static readonly Message DefaultCurveB = CurveB;

	/// <summary>
	/// They are set from the defaults, which must therefore come first.
	/// </summary>
	public static readonly Message PreferredCurveA = DefaultCurveA;

	public static readonly Message PreferredCurveB = DefaultCurveB;

	/// <summary>
	/// The Alt entries reuse the bit sizes of the plain ones but are built from different names.
	/// </summary>
	private static readonly string curve225AltName = StringTable.Decode(2071082229);

	private static readonly int curve225AltBits = 225;

	public static readonly Message Curve225Alt = CreateSized(curve225AltName, curve225AltBits);

	private static readonly string curve275AltName = StringTable.Decode(2071081708);

	private static readonly int curve275AltBits = 275;

	public static readonly Message Curve275Alt = CreateSized(curve275AltName, curve275AltBits);

	private static readonly string curve325AltName = StringTable.Decode(2071081447);

	private static readonly int curve325AltBits = 325;

	public static readonly Message Curve325Alt = CreateSized(curve325AltName, curve325AltBits);

	private static readonly string curve375AltName = StringTable.Decode(2071084446);

	private static readonly int curve375AltBits = 375;

	public static readonly Message Curve375Alt = CreateSized(curve375AltName, curve375AltBits);

	private static readonly string curve400AltName = StringTable.Decode(2071070609);

	private static readonly int curve400AltBits = 400;

	public static readonly Message Curve400Alt = CreateSized(curve400AltName, curve400AltBits);

	/// <summary>
	/// A group from the hex text of a safe prime p, with no private exponent length.
	/// </summary>
	private static Message CreateNamed(string hexP)
	{
		return CreateSized(hexP, 0);
	}

	/// <summary>
	/// A group from the hex text of a safe prime p: q = (p - 1) / 2, generator 2, and the given
	/// private exponent length in bits.
	/// </summary>
	private static Message CreateSized(string hexP, int bits)
	{
		BigInteger p = new BigInteger(1, ByteCodec.jys(hexP));
		return new Message(p, p.ShiftRight(1), two, bits);
	}
}
