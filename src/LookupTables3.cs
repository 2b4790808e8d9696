/*
 * Declares only data: fixed sizes, constant tables, a lock object, three table slots that start
 * out null, and small structs that bundle int arrays. No member here runs any logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;
internal static class LookupTables3
{
	public static class Limits
	{
		/// <summary>
		/// This is static readonly rather than const, so callers read it at run time instead of
		/// having the value compiled into them.
		/// </summary>
		public static readonly int MaxSize = 64;
	}

	public static readonly int PrehashSize = 64;

	public static readonly int PublicKeySize = 32;

	public static readonly int SecretKeySize = 32;

	public static readonly int SignatureSize = 64;

	/// <summary>
	/// This holds 32 bytes, the same length as PublicKeySize and SecretKeySize.
	/// </summary>
	private static readonly byte[] DomainPrefix = new byte[] { 83, 105, 103, 69, 100, 50, 53, 53, 49, 57, 32, 110, 111, 32, 69, 100, 50, 53, 53, 49, 57, 32, 99, 111, 108, 108, 105, 115, 105, 111, 110, 115 };

	/// <summary>
	/// Eight 32-bit words make 256 bits, the same width as ConstantA and ConstantB.
	/// </summary>
	private static readonly uint[] FieldPrime = new uint[] { 4294967277u, 4294967295u, 4294967295u, 4294967295u, 4294967295u, 4294967295u, 4294967295u, 2147483647u };

	private static readonly uint[] ConstantA = new uint[] { 1886001095u, 1339575613u, 1980447930u, 258412557u, 4199751722u, 3335272748u, 2013120334u, 2047061138u };

	private static readonly uint[] ConstantB = new uint[] { 2408966182u, 2955391682u, 2314519365u, 4036554738u, 95215573u, 959694547u, 2281846961u, 100422509u };

	/// <summary>
	/// ElementA to ElementG each hold ten ints, a different layout from the eight-word uint tables
	/// above.
	/// </summary>
	private static readonly int[] ElementA = new int[] { 52811034, 25909283, 8072341, 50637101, 13785486, 30858332, 20483199, 20966410, 43936626, 4379245 };

	private static readonly int[] ElementB = new int[] { 40265304, 26843545, 6710886, 53687091, 13421772, 40265318, 26843545, 6710886, 53687091, 13421772 };

	private static readonly int[] ElementC = new int[] { 12052516, 1174424, 4087752, 38672185, 20040971, 21899680, 55468344, 20105554, 66708015, 9981791 };

	private static readonly int[] ElementD = new int[] { 66430571, 45040722, 4842939, 15895846, 18981244, 46308410, 4697481, 8903007, 53646190, 12474675 };

	private static readonly int[] ElementE = new int[] { 56195235, 47411844, 25868126, 40503822, 57364, 58321048, 30416477, 31930572, 57760639, 10749657 };

	private static readonly int[] ElementF = new int[] { 45281625, 27714825, 18181821, 13898781, 114729, 49533232, 60832955, 30306712, 48412415, 4722099 };

	private static readonly int[] ElementG = new int[] { 23454386, 55429651, 2809210, 27797563, 229458, 31957600, 54557047, 27058993, 29715967, 9444199 };

	/// <summary>
	/// Being private, this lock target can only be locked by code inside this class.
	/// </summary>
	private static readonly object SyncRoot = new object();

	/// <summary>
	/// This field and the two below it start as null and are not readonly, so they can be assigned
	/// after type initialisation.
	/// </summary>
	private static ThreeArrays[] PrecomputedBase = null;

	private static ThreeArrays[] PrecomputedExtra = null;

	private static int[] PrecomputedIndex = null;

	/// <summary>
	/// These structs only bundle array references, so copying one copies the references and the
	/// copies share the same arrays.
	/// </summary>
	private struct FiveArrays
	{
		internal int[] First;

		internal int[] Second;

		internal int[] Third;

		internal int[] Fourth;

		internal int[] Fifth;
	}

	public sealed class IntArrayHolder
	{
		internal readonly int[] Values;

		/// <summary>
		/// The constructor stores the caller's array reference rather than a copy, so later writes
		/// to that array show through Values. It is internal, so only this assembly can create
		/// instances even though the class is public.
		/// </summary>
		internal IntArrayHolder(int[] values)
		{
			Values = values;
		}
	}

	private struct TwoArrays
	{
		internal int[] First;

		internal int[] Second;
	}

	private struct FourArrays
	{
		internal int[] First;

		internal int[] Second;

		internal int[] Third;

		internal int[] Fourth;
	}

	private struct ThreeArrays
	{
		internal int[] First;

		internal int[] Second;

		internal int[] Third;
	}

	private struct ArrayPair
	{
		internal int[] First;

		internal int[] Second;
	}

	private struct ArrayBlock
	{
		internal int[] First;

		internal int[] Second;

		internal int[] Third;

		internal int[] Fourth;
	}
}
