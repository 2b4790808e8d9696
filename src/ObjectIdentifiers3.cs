using System;
using System.Collections.Generic;
using System.Threading;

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
