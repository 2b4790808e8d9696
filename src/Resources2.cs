using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal abstract class Resources2
{
	/// <summary>
	/// Static initializers run in the order written, so each parent node must be declared before
	/// the children that call Branch on it. Reordering them would call Branch on a null field.
	/// </summary>
	public static readonly DataNode RootNode = new DataNode(StringTable.Get(2071114898));

	public static readonly DataNode RootChild1 = RootNode.Branch(StringTable.Get(2071172170));

	public static readonly DataNode RootChild2 = RootNode.Branch(StringTable.Get(2071172210));

	public static readonly DataNode RootChild3 = RootNode.Branch(StringTable.Get(2071172202));

	public static readonly DataNode RootChild4 = RootNode.Branch(StringTable.Get(2071172194));

	public static readonly DataNode RootChild5 = RootNode.Branch(StringTable.Get(2071172114));

	public static readonly DataNode RootChild6 = RootNode.Branch(StringTable.Get(2071172107));

	public static readonly DataNode RootChild7 = RootNode.Branch(StringTable.Get(2071172600));

	public static readonly DataNode RootChild8 = RootNode.Branch(StringTable.Get(2071175109));

	public static readonly DataNode RootChild9 = RootNode.Branch(StringTable.Get(2071114894));

	public static readonly DataNode GroupB = new DataNode(StringTable.Get(2071144534));

	public static readonly DataNode GroupC = new DataNode(StringTable.Get(2071114887));

	public static readonly DataNode GroupD = new DataNode(StringTable.Get(2071114922));

	public static readonly DataNode GroupE = new DataNode(StringTable.Get(2071114847));

	public static readonly DataNode GroupF = new DataNode(StringTable.Get(2071114831));

	public static readonly DataNode GroupFChild1 = GroupF.Branch(StringTable.Get(2071172322));

	public static readonly DataNode GroupFChild1Child = GroupFChild1.Branch(StringTable.Get(2071172456));

	public static readonly DataNode GroupFChild2 = GroupF.Branch(StringTable.Get(2071172210));

	public static readonly DataNode GroupFChild2A = GroupFChild2.Branch(StringTable.Get(2071172518));

	public static readonly DataNode GroupFChild2B = GroupFChild2.Branch(StringTable.Get(2071172447));

	public static readonly DataNode GroupFChild2C = GroupFChild2.Branch(StringTable.Get(2071172436));

	public static readonly DataNode GroupFChild2D = GroupFChild2.Branch(StringTable.Get(2071172429));

	public static readonly DataNode GroupFChild3 = GroupF.Branch(StringTable.Get(2071172122));

	public static readonly DataNode GroupFChild4 = GroupF.Branch(StringTable.Get(2071144257));

	public static readonly DataNode GroupFChild4A = GroupFChild4.Branch(StringTable.Get(2071172322));

	public static readonly DataNode GroupFChild4B = GroupFChild4.Branch(StringTable.Get(2071172274));

	/// <summary>
	/// These aliases point to the same node instances as GroupFChild4A and GroupFChild4B, not to
	/// copies.
	/// </summary>
	public static readonly DataNode GroupFChild4AAlias = GroupFChild4A;

	public static readonly DataNode GroupFChild4BAlias = GroupFChild4B;

	public static readonly DataNode GroupT = new DataNode(StringTable.Get(2071114867));
}
