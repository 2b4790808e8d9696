using System;
using System.Collections.Generic;
using System.Threading;

internal sealed partial class PayloadItem
{
	private readonly string _name;
	private readonly string _value;

	public PayloadItem(string name, string value)
	{
		_name = name;
		_value = value;
	}

	public string Name => _name;

	public string Value => _value;

	public override int GetHashCode()
	{
		// Name and value are weighted differently, so swapping them usually changes the hash.
		return HashOf(_name) + 31 * HashOf(_value);
	}

	public override bool Equals(object obj)
	{
		if (obj == (object)this)
		{
			return true;
		}
		if (!(obj is PayloadItem other))
		{
			return false;
		}
		// object.Equals treats two nulls as equal and a null against a non-null as unequal.
		return object.Equals(_name, other._name) && object.Equals(_value, other._value);
	}

	public override string ToString()
	{
		return _name + StringTable.Get(2071155012) + _value;
	}

	/// <summary>
	/// The text's hash, 0 for null.
	/// </summary>
	private static int HashOf(string text)
	{
		return text == null ? 0 : text.GetHashCode();
	}
}

internal abstract class ObjectIdentifiers3
{
	public static readonly DataNode Base;
	public static readonly DataNode Level1;
	public static readonly DataNode Level2;
	public static readonly DataNode Level3;
	public static readonly DataNode Branch;
	public static readonly DataNode Leaf;
	public static readonly DataNode Node;
	public static readonly DataNode Member;
	public static readonly DataNode MemberSub;
	public static readonly DataNode Extension;
	public static readonly DataNode Extended;
	public static readonly DataNode ExtendedA;
	public static readonly DataNode ExtendedB;
	public static readonly DataNode ExtendedC;
	public static readonly DataNode ExtendedD;
	public static readonly DataNode Secondary;
	public static readonly DataNode SecondaryA;
	public static readonly DataNode SecondaryB;
	public static readonly DataNode SecondaryC;
	public static readonly DataNode SecondaryD;
	public static readonly DataNode SecondaryE;

	/// <summary>
	/// Each identifier is built from its parent's string, so a parent must be assigned before its
	/// children. If the order changes, the parent is still null, ?.ToString() yields null, and the
	/// child gets only its suffix.
	/// </summary>
	static ObjectIdentifiers3()
	{
		Base = new DataNode(StringTable.Get(2071174251));
		Level1 = new DataNode(Base?.ToString() + StringTable.Get(2071188925));
		Level2 = new DataNode(Level1?.ToString() + StringTable.Get(2071188910));
		Level3 = new DataNode(Level1?.ToString() + StringTable.Get(2071188903));
		Branch = new DataNode(Base?.ToString() + StringTable.Get(2071188828));
		// The same suffix appended to different parents gives distinct identifiers, as with Leaf
		// and Level2.
		Leaf = new DataNode(Branch?.ToString() + StringTable.Get(2071188910));
		Node = new DataNode(Leaf?.ToString() + StringTable.Get(2071188910));
		Member = new DataNode(Branch?.ToString() + StringTable.Get(2071188903));
		MemberSub = new DataNode(Member?.ToString() + StringTable.Get(2071188910));
		Extension = new DataNode(Base?.ToString() + StringTable.Get(2071188809));
		Extended = new DataNode(Extension?.ToString() + StringTable.Get(2071188910));
		ExtendedA = new DataNode(Extended?.ToString() + StringTable.Get(2071188910));
		ExtendedB = new DataNode(Extended?.ToString() + StringTable.Get(2071188903));
		ExtendedC = new DataNode(Extended?.ToString() + StringTable.Get(2071188858));
		ExtendedD = new DataNode(Extended?.ToString() + StringTable.Get(2071188851));
		Secondary = new DataNode(Extension?.ToString() + StringTable.Get(2071188903));
		SecondaryA = new DataNode(Secondary?.ToString() + StringTable.Get(2071188910));
		SecondaryB = new DataNode(Secondary?.ToString() + StringTable.Get(2071188903));
		SecondaryC = new DataNode(Secondary?.ToString() + StringTable.Get(2071188858));
		SecondaryD = new DataNode(Secondary?.ToString() + StringTable.Get(2071188851));
		SecondaryE = new DataNode(Secondary?.ToString() + StringTable.Get(2071188840));
	}
}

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

internal sealed class SharedDefault : SingletonBase
{
	/// <summary>
	/// One instance is created during type initialization and shared by every user.
	/// </summary>
	public static readonly SharedDefault Default = new SharedDefault();
}
