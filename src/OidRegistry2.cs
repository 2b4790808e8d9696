/*
 * A static registry that links fourteen names, identifier nodes and profile handlers, filled once
 * by the static constructor. Name lookup ignores case under ordinal rules, so names that differ
 * only in letter case collide. The node tables use DataNode's own equality. The handlers are
 * paired with nodes in a fixed order that does not follow their numbering; for example, Oid01 goes
 * with ProfileHandler11.
 */
using System;
using System.Collections.Generic;

internal static partial class OidRegistry2
{
	/// <summary>
	/// Like the thirteen classes after it, this declares nothing but its single shared Instance.
	/// </summary>
	internal sealed class ProfileHandler01 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler01();
	}

	internal sealed class ProfileHandler02 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler02();
	}

	internal sealed class ProfileHandler03 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler03();
	}

	internal sealed class ProfileHandler04 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler04();
	}

	internal sealed class ProfileHandler05 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler05();
	}

	internal sealed class ProfileHandler06 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler06();
	}

	internal sealed class ProfileHandler07 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler07();
	}

	internal sealed class ProfileHandler08 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler08();
	}

	internal sealed class ProfileHandler09 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler09();
	}

	internal sealed class ProfileHandler10 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler10();
	}

	internal sealed class ProfileHandler11 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler11();
	}

	internal sealed class ProfileHandler12 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler12();
	}

	internal sealed class ProfileHandler13 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler13();
	}

	internal sealed class ProfileHandler14 : ProfileHandlerBase
	{
		internal static readonly ProfileHandlerBase Instance = new ProfileHandler14();
	}

	/// <summary>
	/// Keyed without regard to case; see the constructor.
	/// </summary>
	private static readonly Dictionary<string, DataNode> nodesByName;

	/// <summary>
	/// Keyed by node; holds each node's profile handler.
	/// </summary>
	private static readonly Dictionary<DataNode, ProfileHandlerBase> handlersByNode;

	/// <summary>
	/// Maps each node back to its name, for lookups in the reverse direction.
	/// </summary>
	private static readonly Dictionary<DataNode, string> namesByNode;

	static OidRegistry2()
	{
		nodesByName = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
		handlersByNode = new Dictionary<DataNode, ProfileHandlerBase>();
		namesByNode = new Dictionary<DataNode, string>();
		// Because Register overwrites entries, order matters only where names or nodes repeat. If
		// two names shared a node, both names would resolve to it, but the node would map back
		// only to the later name.
		Register(StringTable.Get(2071165661), ConstantsH.Oid01, ProfileHandler11.Instance);
		Register(StringTable.Get(2071165639), ConstantsH.Oid02, ProfileHandler03.Instance);
		Register(StringTable.Get(2071165673), ConstantsH.Oid03, ProfileHandler01.Instance);
		Register(StringTable.Get(2071165587), ConstantsH.Oid04, ProfileHandler05.Instance);
		Register(StringTable.Get(2071165573), ConstantsH.Oid05, ProfileHandler07.Instance);
		Register(StringTable.Get(2071165615), ConstantsH.Oid06, ProfileHandler09.Instance);
		Register(StringTable.Get(2071165521), ConstantsH.Oid07, ProfileHandler13.Instance);
		Register(StringTable.Get(2071165563), ConstantsH.Oid08, ProfileHandler12.Instance);
		Register(StringTable.Get(2071165549), ConstantsH.Oid09, ProfileHandler04.Instance);
		Register(StringTable.Get(2071165463), ConstantsH.Oid10, ProfileHandler02.Instance);
		Register(StringTable.Get(2071165497), ConstantsH.Oid11, ProfileHandler06.Instance);
		Register(StringTable.Get(2071165475), ConstantsH.Oid12, ProfileHandler08.Instance);
		Register(StringTable.Get(2071165909), ConstantsH.Oid13, ProfileHandler10.Instance);
		Register(StringTable.Get(2071165951), ConstantsH.Oid14, ProfileHandler14.Instance);
	}

	/// <summary>
	/// Ties a name, an identifier and its handler in all three tables. A later entry under the
	/// same name or identifier replaces the earlier one rather than throwing.
	/// </summary>
	private static void Register(string name, DataNode node, ProfileHandlerBase handler)
	{
		// The three writes are independent, so re-registering a node under a new name leaves the
		// old name still pointing at that node.
		nodesByName[name] = node;
		namesByNode[node] = name;
		handlersByNode[node] = handler;
	}

}
