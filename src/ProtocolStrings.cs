using System;
using System.Collections.Generic;
using System.Threading;

internal static class ProtocolStrings
{
	public static readonly string Label01 = StringTable.Get(2071001417);
	public static readonly string Label02 = StringTable.Get(2071001444);
	public static readonly string Label03 = StringTable.Get(2071001404);
	public static readonly string Label04 = StringTable.Get(2070988489);
	public static readonly string Label05 = StringTable.Get(2070988440);
	public static readonly string Label06 = StringTable.Get(2070988477);
	public static readonly string Label07 = StringTable.Get(2070988374);
	public static readonly string Label08 = StringTable.Get(2070988390);
	public static readonly string Label09 = StringTable.Get(2070988292);
	public static readonly string Label10 = StringTable.Get(2070988763);
	public static readonly string Label11 = StringTable.Get(2070988797);
	public static readonly string Label12 = StringTable.Get(2070988694);
	public static readonly string Label13 = StringTable.Get(2070988713);
	public static readonly string Label14 = StringTable.Get(2070988620);
	public static readonly string Label15 = StringTable.Get(2070988647);
	public static readonly string Label16 = StringTable.Get(2070988592);
	public static readonly string Label17 = StringTable.Get(2070987983);
	public static readonly string Label18 = StringTable.Get(2070987923);
	public static readonly string Label19 = StringTable.Get(2070987939);
	public static readonly string Label20 = StringTable.Get(2070987898);
	public static readonly string Label21 = StringTable.Get(2070987797);
	public static readonly string Label22 = StringTable.Get(2070987815);
	public static readonly string Label23 = StringTable.Get(2070988281);
	public static readonly string Label24 = StringTable.Get(2070988188);
	public static readonly string Label25 = StringTable.Get(2070988194);
	public static readonly string Label26 = StringTable.Get(2070988153);
	public static readonly string Label27 = StringTable.Get(2070988046);
	public static readonly string Label28 = StringTable.Get(2070987485);
	/// <summary>
	/// There is no value factory, so Value starts null on every thread, and each thread must create
	/// its own dictionary.
	/// </summary>
	private static readonly ThreadLocal<Dictionary<string, string>> _cache = new ThreadLocal<Dictionary<string, string>>();
}
