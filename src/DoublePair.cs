/*
 * Sixteen-byte value type pairing two doubles, with binary write and read in X-then-Y order and a
 * text form that does not depend on culture.
 */
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=8, Size=16)]
internal struct DoublePair
{
	public double X;

	public double Y;

	public DoublePair(double x, double y)
	{
		this.X = x;
		this.Y = y;
	}

	/// <summary>
	/// Computed once, when the type is initialized, from the marshaled layout. Size=16 and two
	/// 8-byte doubles both give 16.
	/// </summary>
	public static int Size = Marshal.SizeOf(typeof(DoublePair));

	public void Write(BinaryWriter bw)
	{
		bw.Write(X);
		bw.Write(Y);
	}

	/// <summary>
	/// C# evaluates arguments left to right, so the first double read becomes X and the second Y,
	/// matching the order used by Write.
	/// </summary>
	public static DoublePair Read(BinaryReader br)
	{
		return new DoublePair(br.ReadDouble(), br.ReadDouble());
	}

	public override string ToString()
	{
		// The invariant culture fixes the decimal point; for example X=1.5 and Y=-2 give "[1.5,
		// -2]" on every machine.
		return string.Format(CultureInfo.InvariantCulture, "[{0}, {1}]", X, Y);
	}
}
