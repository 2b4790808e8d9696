/*
 * Keeps a fixed registry that ties each name to a DataNode identifier and a single provider
 * object, held in three lookup tables. The static constructor fills all three once, before the
 * class is first used, by passing 23 triples to Register. The names come from StringTable and the
 * identifiers from ConstantsC. Name lookups ignore letter case (ordinal), while identifier lookups
 * use DataNode's own equality.
 */
using System;
using System.Collections.Generic;

internal static partial class AlgorithmRegistry2
{
    /// <summary>
    /// Uses the ordinal case-insensitive comparer, so names that differ only in letter case, such
    /// as "abc" and "ABC", resolve to the same identifier.
    /// </summary>
    private static readonly Dictionary<string, DataNode> idsByName;
    /// <summary>
    /// Keyed with the default comparer, so lookups depend on DataNode's Equals and GetHashCode; the
    /// table is filled only in the static constructor.
    /// </summary>
    private static readonly Dictionary<DataNode, ProviderBase> providersById;
    /// <summary>
    /// The reverse of idsByName; if two names ever shared one identifier, this table would keep
    /// only the later name, while both names would stay in idsByName.
    /// </summary>
    private static readonly Dictionary<DataNode, string> namesById;

    /// <summary>
    /// Runs once, before the first access to the class; the three tables are created first because
    /// Register writes to all of them.
    /// </summary>
    static AlgorithmRegistry2()
    {
        idsByName = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
        providersById = new Dictionary<DataNode, ProviderBase>();
        namesById = new Dictionary<DataNode, string>();
        // Each call links one table name to one ConstantsC entry and one provider instance; order
        // matters only where a name or identifier repeats, since the later call wins.
        Register(StringTable.Get(2071104449), ConstantsC.Entry22, ProviderC.Instance);
        Register(StringTable.Get(2071104502), ConstantsC.Entry23, ProviderJ.Instance);
        Register(StringTable.Get(2071104487), ConstantsC.Entry24, ProviderM.Instance);
        Register(StringTable.Get(2071104404), ConstantsC.Entry25, ProviderP.Instance);
        Register(StringTable.Get(2071104389), ConstantsC.Entry26, ProviderW.Instance);
        Register(StringTable.Get(2071104426), ConstantsC.Entry27, ProviderS.Instance);
        Register(StringTable.Get(2071104347), ConstantsC.Entry28, ProviderF.Instance);
        Register(StringTable.Get(2071104328), ConstantsC.Entry01, ProviderQ.Instance);
        Register(StringTable.Get(2071104377), ConstantsC.Entry02, ProviderD.Instance);
        Register(StringTable.Get(2071104366), ConstantsC.Entry03, ProviderA.Instance);
        Register(StringTable.Get(2071104287), ConstantsC.Entry04, ProviderH.Instance);
        Register(StringTable.Get(2071104268), ConstantsC.Entry05, ProviderE.Instance);
        Register(StringTable.Get(2071104317), ConstantsC.Entry06, ProviderB.Instance);
        Register(StringTable.Get(2071104290), ConstantsC.Entry07, ProviderI.Instance);
        Register(StringTable.Get(2071103699), ConstantsC.Entry10, ProviderK.Instance);
        Register(StringTable.Get(2071103680), ConstantsC.Entry11, ProviderL.Instance);
        Register(StringTable.Get(2071103729), ConstantsC.Entry12, ProviderO.Instance);
        Register(StringTable.Get(2071103718), ConstantsC.Entry13, ProviderV.Instance);
        Register(StringTable.Get(2071103639), ConstantsC.Entry16, ProviderN.Instance);
        Register(StringTable.Get(2071103620), ConstantsC.Entry17, ProviderU.Instance);
        Register(StringTable.Get(2071103669), ConstantsC.Entry18, ProviderT.Instance);
        Register(StringTable.Get(2071103578), ConstantsC.Entry19, ProviderR.Instance);
        Register(StringTable.Get(2071103563), ConstantsC.Entry20, ProviderG.Instance);
    }

    /// <summary>
    /// Ties a name, an identifier and its provider in all three tables. A later entry under the
    /// same name or identifier replaces the earlier one rather than throwing.
    /// </summary>
    private static void Register(string name, DataNode id, ProviderBase provider)
    {
        idsByName[name] = id;
        namesById[id] = name;
        providersById[id] = provider;
    }


    /// <summary>
    /// Every Provider class from A to W has this shape: a sealed ProviderBase subclass with no
    /// members of its own and one static Instance, created by its field initializer and shared by
    /// every registration and caller.
    /// </summary>
    internal sealed class ProviderA : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderA();
    }

    internal sealed class ProviderB : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderB();
    }

    internal sealed class ProviderC : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderC();
    }

    internal sealed class ProviderD : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderD();
    }

    internal sealed class ProviderE : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderE();
    }

    internal sealed class ProviderF : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderF();
    }

    internal sealed class ProviderG : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderG();
    }

    internal sealed class ProviderH : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderH();
    }

    internal sealed class ProviderI : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderI();
    }

    internal sealed class ProviderJ : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderJ();
    }

    internal sealed class ProviderK : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderK();
    }

    internal sealed class ProviderL : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderL();
    }

    internal sealed class ProviderM : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderM();
    }

    internal sealed class ProviderN : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderN();
    }

    internal sealed class ProviderO : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderO();
    }

    internal sealed class ProviderP : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderP();
    }

    internal sealed class ProviderQ : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderQ();
    }

    internal sealed class ProviderR : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderR();
    }

    internal sealed class ProviderS : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderS();
    }

    internal sealed class ProviderT : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderT();
    }

    internal sealed class ProviderU : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderU();
    }

    internal sealed class ProviderV : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderV();
    }

    internal sealed class ProviderW : ProviderBase
    {
        internal static readonly ProviderBase Instance = new ProviderW();
    }
}
