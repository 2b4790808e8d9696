/*
 * Base for channels tied to an owning key buffer, holding a pending request, a connection and a
 * list of readers. It also publishes many string ids, each read once from a catalog node in the
 * static constructor, so all instances and subclasses share the same values. The owner is required
 * and fixed at construction; the other instance fields are left for subclasses or callers to set.
 */
using System;
using System.Collections.Generic;

internal abstract class ChannelBase
{
	/// <summary>
	/// Required, and never null after construction.
	/// </summary>
	internal readonly KeyBuffer Owner;

	/// <summary>
	/// Left null by the constructor.
	/// </summary>
	internal PendingRequest Pending;

	internal ByteBuffer Connection;

	/// <summary>
	/// Created empty for each instance; the reference is fixed but its contents can change.
	/// </summary>
	internal readonly List<BaseReader> Entries = new List<BaseReader>();

	/// <summary>
	/// Each of these is the GetId text of one node, fixed once the static constructor has run;
	/// reading any of them first runs that constructor.
	/// </summary>
	public static readonly string KeyAnjg;

	public static readonly string KeyRht;

	public static readonly string KeyRhu;

	public static readonly string KeyBacj;

	public static readonly string KeyBacs;

	public static readonly string KeyBadb;

	public static readonly string KeyBaco;

	public static readonly string KeyBacx;

	public static readonly string KeyBadg;

	public static readonly string KeyBacn;

	public static readonly string KeyBacw;

	public static readonly string KeyBadf;

	public static readonly string KeyPyd;

	public static readonly string KeyPye;

	public static readonly string KeyPyf;

	public static readonly string KeyAagi;

	public static readonly string KeyRjn;

	public static readonly string KeyBacm;

	public static readonly string KeyBacv;

	public static readonly string KeyBade;

	public static readonly string KeyPyg;

	public static readonly string KeyPyh;

	public static readonly string KeyPyi;

	public static readonly string KeyAagj;

	public static readonly string KeyAlgq;

	public static readonly string KeyAlgr;

	public static readonly string KeyBbwf;

	public static readonly string KeyBbwg;

	public static readonly string KeyBbwh;

	public static readonly string KeyVxo;

	public static readonly string KeyVxv;

	public static readonly string KeyVya;

	public static readonly string KeyVxp;

	public static readonly string KeyVxw;

	public static readonly string KeyVyb;

	public static readonly string KeyVxq;

	public static readonly string KeyVxx;

	public static readonly string KeyVyc;

	public static readonly string KeyVxr;

	public static readonly string KeyVxy;

	public static readonly string KeyVyd;

	/// <summary>
	/// Runs once, before the type is first used; if any GetId throws, the type fails to initialize
	/// and every later access throws TypeInitializationException.
	/// </summary>
	static ChannelBase()
	{
		KeyAnjg = ConstantsA.Entry.GetId();
		KeyRht = ConstantTypes.TypeA.GetId();
		KeyRhu = ConstantTypes.TypeB.GetId();
		KeyBacj = CatalogNodes.CatalogEntry26.GetId();
		KeyBacs = CatalogNodes.CatalogEntry35.GetId();
		KeyBadb = CatalogNodes.CatalogEntry44.GetId();
		KeyBaco = CatalogNodes.CatalogEntry31.GetId();
		KeyBacx = CatalogNodes.CatalogEntry40.GetId();
		KeyBadg = CatalogNodes.CatalogEntry49.GetId();
		KeyBacn = CatalogNodes.CatalogEntry30.GetId();
		KeyBacw = CatalogNodes.CatalogEntry39.GetId();
		KeyBadf = CatalogNodes.CatalogEntry48.GetId();
		KeyPyd = AlgorithmOids.OidOne.GetId();
		KeyPye = AlgorithmOids.OidTwo.GetId();
		KeyPyf = AlgorithmOids.OidThree.GetId();
		KeyAagi = ExceptionTypes.TypeA.GetId();
		KeyRjn = ConstantTypes.TypeC.GetId();
		KeyBacm = CatalogNodes.CatalogEntry29.GetId();
		KeyBacv = CatalogNodes.CatalogEntry38.GetId();
		KeyBade = CatalogNodes.CatalogEntry47.GetId();
		KeyPyg = AlgorithmOids.OidFour.GetId();
		KeyPyh = AlgorithmOids.OidFive.GetId();
		KeyPyi = AlgorithmOids.OidSix.GetId();
		KeyAagj = ExceptionTypes.TypeB.GetId();
		KeyAlgq = ConstantsE.EntryA.GetId();
		KeyAlgr = ConstantsE.EntryB.GetId();
		KeyBbwf = ConstantsC.EntryA.GetId();
		KeyBbwg = ConstantsC.EntryB.GetId();
		KeyBbwh = ConstantsC.EntryC.GetId();
		KeyVxo = ObjectIdentifiers.Oid46.GetId();
		KeyVxv = ObjectIdentifiers.Oid53.GetId();
		KeyVya = ObjectIdentifiers.Oid58.GetId();
		KeyVxp = ObjectIdentifiers.Oid47.GetId();
		KeyVxw = ObjectIdentifiers.Oid54.GetId();
		KeyVyb = ObjectIdentifiers.Oid59.GetId();
		KeyVxq = ObjectIdentifiers.Oid48.GetId();
		KeyVxx = ObjectIdentifiers.Oid55.GetId();
		KeyVyc = ObjectIdentifiers.Oid60.GetId();
		KeyVxr = ObjectIdentifiers.Oid49.GetId();
		KeyVxy = ObjectIdentifiers.Oid56.GetId();
		KeyVyd = ObjectIdentifiers.Oid61.GetId();
	}

	/// <summary>
	/// Protected, so only subclasses construct channels, and each must pass an owner.
	/// </summary>
	protected ChannelBase(KeyBuffer owner)
	{
		if (owner == null)
		{
			// Rejects a null owner before anything is stored.
			throw new ArgumentNullException(StringTable.Get(2071132557));
		}
		Owner = owner;
	}
}
