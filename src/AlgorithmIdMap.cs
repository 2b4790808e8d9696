/*
 * Keeps ten pairs of static lookup tables, one table per direction, that translate between enum
 * values and DataNode values from dbo. The enum kinds are curves, suites, channels, resource
 * kinds, Params, signature ids, parameter sets, token kinds, ej values and modes. Each table is
 * built once, when the type is first used, and is private, so only members of this class read it.
 * Every forward table must stay the exact inverse of its reverse table: a value added to one and
 * not the other can then be translated in one direction only.
 */
using System.Collections.Generic;

internal sealed class AlgorithmIdMap
{
    /// <summary>
    /// Ten curve variants map to TreeNode181 through TreeNode190 in order. With the indexer syntax
    /// used in this initializer, a repeated key silently keeps the last value instead of failing.
    /// </summary>
    private static readonly Dictionary<CipherParams, DataNode> curveToNode = new Dictionary<CipherParams, DataNode>
    {
        [CipherParams.CurveVariant0] = dbo.TreeNode181,
        [CipherParams.CurveVariant1] = dbo.TreeNode182,
        [CipherParams.CurveVariant2] = dbo.TreeNode183,
        [CipherParams.CurveVariant3] = dbo.TreeNode184,
        [CipherParams.CurveVariant4] = dbo.TreeNode185,
        [CipherParams.CurveVariant5] = dbo.TreeNode186,
        [CipherParams.CurveVariant6] = dbo.TreeNode187,
        [CipherParams.CurveVariant7] = dbo.TreeNode188,
        [CipherParams.CurveVariant8] = dbo.TreeNode189,
        [CipherParams.CurveVariant9] = dbo.TreeNode190,
    };

    /// <summary>
    /// Inverse of curveToNode. The keys are DataNode values, so lookups depend on DataNode's Equals
    /// and GetHashCode. A null node here would make the type initializer throw, because Dictionary
    /// rejects null keys.
    /// </summary>
    private static readonly Dictionary<DataNode, CipherParams> nodeToCurve = new Dictionary<DataNode, CipherParams>
    {
        [dbo.TreeNode181] = CipherParams.CurveVariant0,
        [dbo.TreeNode182] = CipherParams.CurveVariant1,
        [dbo.TreeNode183] = CipherParams.CurveVariant2,
        [dbo.TreeNode184] = CipherParams.CurveVariant3,
        [dbo.TreeNode185] = CipherParams.CurveVariant4,
        [dbo.TreeNode186] = CipherParams.CurveVariant5,
        [dbo.TreeNode187] = CipherParams.CurveVariant6,
        [dbo.TreeNode188] = CipherParams.CurveVariant7,
        [dbo.TreeNode189] = CipherParams.CurveVariant8,
        [dbo.TreeNode190] = CipherParams.CurveVariant9,
    };

    /// <summary>
    /// Six suites map to TreeNode192 through TreeNode197. A suite that is not listed has no node,
    /// and a lookup for it finds nothing.
    /// </summary>
    private static readonly Dictionary<CipherSuite, DataNode> suiteToNode = new Dictionary<CipherSuite, DataNode>
    {
        [CipherSuite.keq] = dbo.TreeNode192,
        [CipherSuite.ker] = dbo.TreeNode193,
        [CipherSuite.kes] = dbo.TreeNode194,
        [CipherSuite.ket] = dbo.TreeNode195,
        [CipherSuite.keu] = dbo.TreeNode196,
        [CipherSuite.kev] = dbo.TreeNode197,
    };

    /// <summary>
    /// Reverse of suiteToNode, entry for entry; keep both in step when a suite is added or removed.
    /// </summary>
    private static readonly Dictionary<DataNode, CipherSuite> nodeToSuite = new Dictionary<DataNode, CipherSuite>
    {
        [dbo.TreeNode192] = CipherSuite.keq,
        [dbo.TreeNode193] = CipherSuite.ker,
        [dbo.TreeNode194] = CipherSuite.kes,
        [dbo.TreeNode195] = CipherSuite.ket,
        [dbo.TreeNode196] = CipherSuite.keu,
        [dbo.TreeNode197] = CipherSuite.kev,
    };

    /// <summary>
    /// Eighteen channels map to TreeNode199 through TreeNode216, but not in name order. iyc, iyd
    /// and iye take 208 to 210, ahead of ixz, iya and iyb at 211 to 213, so keep the pairing as
    /// written and do not renumber it by position.
    /// </summary>
    private static readonly Dictionary<Channel2, DataNode> channelToNode = new Dictionary<Channel2, DataNode>
    {
        [Channel2.ixq] = dbo.TreeNode199,
        [Channel2.ixr] = dbo.TreeNode200,
        [Channel2.ixs] = dbo.TreeNode201,
        [Channel2.ixt] = dbo.TreeNode202,
        [Channel2.ixu] = dbo.TreeNode203,
        [Channel2.ixv] = dbo.TreeNode204,
        [Channel2.ixw] = dbo.TreeNode205,
        [Channel2.ixx] = dbo.TreeNode206,
        [Channel2.ixy] = dbo.TreeNode207,
        [Channel2.iyc] = dbo.TreeNode208,
        [Channel2.iyd] = dbo.TreeNode209,
        [Channel2.iye] = dbo.TreeNode210,
        [Channel2.ixz] = dbo.TreeNode211,
        [Channel2.iya] = dbo.TreeNode212,
        [Channel2.iyb] = dbo.TreeNode213,
        [Channel2.iyf] = dbo.TreeNode214,
        [Channel2.iyg] = dbo.TreeNode215,
        [Channel2.iyh] = dbo.TreeNode216,
    };

    /// <summary>
    /// Reverse of channelToNode with the same irregular pairing; for example, TreeNode208 yields
    /// iyc, not ixz.
    /// </summary>
    private static readonly Dictionary<DataNode, Channel2> nodeToChannel = new Dictionary<DataNode, Channel2>
    {
        [dbo.TreeNode199] = Channel2.ixq,
        [dbo.TreeNode200] = Channel2.ixr,
        [dbo.TreeNode201] = Channel2.ixs,
        [dbo.TreeNode202] = Channel2.ixt,
        [dbo.TreeNode203] = Channel2.ixu,
        [dbo.TreeNode204] = Channel2.ixv,
        [dbo.TreeNode205] = Channel2.ixw,
        [dbo.TreeNode206] = Channel2.ixx,
        [dbo.TreeNode207] = Channel2.ixy,
        [dbo.TreeNode208] = Channel2.iyc,
        [dbo.TreeNode209] = Channel2.iyd,
        [dbo.TreeNode210] = Channel2.iye,
        [dbo.TreeNode211] = Channel2.ixz,
        [dbo.TreeNode212] = Channel2.iya,
        [dbo.TreeNode213] = Channel2.iyb,
        [dbo.TreeNode214] = Channel2.iyf,
        [dbo.TreeNode215] = Channel2.iyg,
        [dbo.TreeNode216] = Channel2.iyh,
    };

    /// <summary>
    /// Twelve resource kinds, First through Twelfth, map in order to TreeNode116 through
    /// TreeNode127.
    /// </summary>
    private static readonly Dictionary<ResourceKind, DataNode> resourceToNode = new Dictionary<ResourceKind, DataNode>
    {
        [ResourceKind.First] = dbo.TreeNode116,
        [ResourceKind.Second] = dbo.TreeNode117,
        [ResourceKind.Third] = dbo.TreeNode118,
        [ResourceKind.Fourth] = dbo.TreeNode119,
        [ResourceKind.Fifth] = dbo.TreeNode120,
        [ResourceKind.Sixth] = dbo.TreeNode121,
        [ResourceKind.Seventh] = dbo.TreeNode122,
        [ResourceKind.Eighth] = dbo.TreeNode123,
        [ResourceKind.Ninth] = dbo.TreeNode124,
        [ResourceKind.Tenth] = dbo.TreeNode125,
        [ResourceKind.Eleventh] = dbo.TreeNode126,
        [ResourceKind.Twelfth] = dbo.TreeNode127,
    };

    /// <summary>
    /// Reverse of resourceToNode; for instance, TreeNode121 yields ResourceKind.Sixth.
    /// </summary>
    private static readonly Dictionary<DataNode, ResourceKind> nodeToResource = new Dictionary<DataNode, ResourceKind>
    {
        [dbo.TreeNode116] = ResourceKind.First,
        [dbo.TreeNode117] = ResourceKind.Second,
        [dbo.TreeNode118] = ResourceKind.Third,
        [dbo.TreeNode119] = ResourceKind.Fourth,
        [dbo.TreeNode120] = ResourceKind.Fifth,
        [dbo.TreeNode121] = ResourceKind.Sixth,
        [dbo.TreeNode122] = ResourceKind.Seventh,
        [dbo.TreeNode123] = ResourceKind.Eighth,
        [dbo.TreeNode124] = ResourceKind.Ninth,
        [dbo.TreeNode125] = ResourceKind.Tenth,
        [dbo.TreeNode126] = ResourceKind.Eleventh,
        [dbo.TreeNode127] = ResourceKind.Twelfth,
    };

    /// <summary>
    /// Only three Params values have nodes, TreeNode144 to TreeNode146; any other Params value has
    /// no entry.
    /// </summary>
    private static readonly Dictionary<Params, DataNode> paramsToNode = new Dictionary<Params, DataNode>
    {
        [Params.Degree2Plain] = dbo.TreeNode144,
        [Params.Degree3Plain] = dbo.TreeNode145,
        [Params.Degree5Plain] = dbo.TreeNode146,
    };

    /// <summary>
    /// Reverse of paramsToNode, with the same three entries.
    /// </summary>
    private static readonly Dictionary<DataNode, Params> nodeToParams = new Dictionary<DataNode, Params>
    {
        [dbo.TreeNode144] = Params.Degree2Plain,
        [dbo.TreeNode145] = Params.Degree3Plain,
        [dbo.TreeNode146] = Params.Degree5Plain,
    };

    /// <summary>
    /// The two signature ids use nodes that are not adjacent, TreeNode133 and TreeNode136, so
    /// TreeNode134 and TreeNode135 translate to no signature id.
    /// </summary>
    private static readonly Dictionary<SignatureAlgorithmId, DataNode> signatureToNode = new Dictionary<SignatureAlgorithmId, DataNode>
    {
        [SignatureAlgorithmId.Standard] = dbo.TreeNode133,
        [SignatureAlgorithmId.Extended] = dbo.TreeNode136,
    };

    /// <summary>
    /// Reverse of signatureToNode; only TreeNode133 and TreeNode136 are recognised.
    /// </summary>
    private static readonly Dictionary<DataNode, SignatureAlgorithmId> nodeToSignature = new Dictionary<DataNode, SignatureAlgorithmId>
    {
        [dbo.TreeNode133] = SignatureAlgorithmId.Standard,
        [dbo.TreeNode136] = SignatureAlgorithmId.Extended,
    };

    /// <summary>
    /// Small, Medium and Large map to TreeNode240, TreeNode241 and TreeNode242 in that order.
    /// </summary>
    private static readonly Dictionary<ParameterSet, DataNode> setToNode = new Dictionary<ParameterSet, DataNode>
    {
        [ParameterSet.Small] = dbo.TreeNode240,
        [ParameterSet.Medium] = dbo.TreeNode241,
        [ParameterSet.Large] = dbo.TreeNode242,
    };

    /// <summary>
    /// Reverse of setToNode; keep the two in step.
    /// </summary>
    private static readonly Dictionary<DataNode, ParameterSet> nodeToSet = new Dictionary<DataNode, ParameterSet>
    {
        [dbo.TreeNode240] = ParameterSet.Small,
        [dbo.TreeNode241] = ParameterSet.Medium,
        [dbo.TreeNode242] = ParameterSet.Large,
    };

    /// <summary>
    /// Default, Alternate and Extended map to TreeNode244, TreeNode245 and TreeNode246.
    /// </summary>
    private static readonly Dictionary<TokenKind, DataNode> tokenToNode = new Dictionary<TokenKind, DataNode>
    {
        [TokenKind.Default] = dbo.TreeNode244,
        [TokenKind.Alternate] = dbo.TreeNode245,
        [TokenKind.Extended] = dbo.TreeNode246,
    };

    /// <summary>
    /// Reverse of tokenToNode, with the same three entries.
    /// </summary>
    private static readonly Dictionary<DataNode, TokenKind> nodeToToken = new Dictionary<DataNode, TokenKind>
    {
        [dbo.TreeNode244] = TokenKind.Default,
        [dbo.TreeNode245] = TokenKind.Alternate,
        [dbo.TreeNode246] = TokenKind.Extended,
    };

    /// <summary>
    /// The 36 ej values map in an order that differs from node order. The first 18 run from
    /// TreeNode062 to TreeNode079; later pairs swap, such as iud to TreeNode100 with iuc to
    /// TreeNode099, and iva to TreeNode085 with ivb to TreeNode084. Nodes such as TreeNode080 to
    /// TreeNode083 have no ej value.
    /// </summary>
    private static readonly Dictionary<ej, DataNode> kindToNode = new Dictionary<ej, DataNode>
    {
        [ej.itx] = dbo.TreeNode062,
        [ej.itw] = dbo.TreeNode063,
        [ej.iuj] = dbo.TreeNode064,
        [ej.iui] = dbo.TreeNode065,
        [ej.iuv] = dbo.TreeNode066,
        [ej.iuu] = dbo.TreeNode067,
        [ej.itz] = dbo.TreeNode068,
        [ej.ity] = dbo.TreeNode069,
        [ej.iul] = dbo.TreeNode070,
        [ej.iuk] = dbo.TreeNode071,
        [ej.iux] = dbo.TreeNode072,
        [ej.iuw] = dbo.TreeNode073,
        [ej.iub] = dbo.TreeNode074,
        [ej.iua] = dbo.TreeNode075,
        [ej.iun] = dbo.TreeNode076,
        [ej.ium] = dbo.TreeNode077,
        [ej.iuz] = dbo.TreeNode078,
        [ej.iuy] = dbo.TreeNode079,
        [ej.iud] = dbo.TreeNode100,
        [ej.iuc] = dbo.TreeNode099,
        [ej.iup] = dbo.TreeNode106,
        [ej.iuo] = dbo.TreeNode105,
        [ej.iuf] = dbo.TreeNode102,
        [ej.iue] = dbo.TreeNode101,
        [ej.iur] = dbo.TreeNode108,
        [ej.iuq] = dbo.TreeNode107,
        [ej.iuh] = dbo.TreeNode104,
        [ej.iug] = dbo.TreeNode103,
        [ej.iut] = dbo.TreeNode110,
        [ej.ius] = dbo.TreeNode109,
        [ej.iva] = dbo.TreeNode085,
        [ej.ivb] = dbo.TreeNode084,
        [ej.ivc] = dbo.TreeNode091,
        [ej.ivd] = dbo.TreeNode090,
        [ej.ive] = dbo.TreeNode097,
        [ej.ivf] = dbo.TreeNode096,
    };

    /// <summary>
    /// Reverse of kindToNode, with the entries listed in a different order. Initializer order has
    /// no effect on lookups; only the key-value pairs matter, so TreeNode084 still yields ivb.
    /// </summary>
    private static readonly Dictionary<DataNode, ej> nodeToKind = new Dictionary<DataNode, ej>
    {
        [dbo.TreeNode085] = ej.iva,
        [dbo.TreeNode084] = ej.ivb,
        [dbo.TreeNode091] = ej.ivc,
        [dbo.TreeNode090] = ej.ivd,
        [dbo.TreeNode097] = ej.ive,
        [dbo.TreeNode096] = ej.ivf,
        [dbo.TreeNode062] = ej.itx,
        [dbo.TreeNode063] = ej.itw,
        [dbo.TreeNode064] = ej.iuj,
        [dbo.TreeNode065] = ej.iui,
        [dbo.TreeNode066] = ej.iuv,
        [dbo.TreeNode067] = ej.iuu,
        [dbo.TreeNode068] = ej.itz,
        [dbo.TreeNode069] = ej.ity,
        [dbo.TreeNode070] = ej.iul,
        [dbo.TreeNode071] = ej.iuk,
        [dbo.TreeNode072] = ej.iux,
        [dbo.TreeNode073] = ej.iuw,
        [dbo.TreeNode074] = ej.iub,
        [dbo.TreeNode075] = ej.iua,
        [dbo.TreeNode076] = ej.iun,
        [dbo.TreeNode077] = ej.ium,
        [dbo.TreeNode078] = ej.iuz,
        [dbo.TreeNode079] = ej.iuy,
        [dbo.TreeNode100] = ej.iud,
        [dbo.TreeNode099] = ej.iuc,
        [dbo.TreeNode106] = ej.iup,
        [dbo.TreeNode105] = ej.iuo,
        [dbo.TreeNode102] = ej.iuf,
        [dbo.TreeNode101] = ej.iue,
        [dbo.TreeNode108] = ej.iur,
        [dbo.TreeNode107] = ej.iuq,
        [dbo.TreeNode104] = ej.iuh,
        [dbo.TreeNode103] = ej.iug,
        [dbo.TreeNode110] = ej.iut,
        [dbo.TreeNode109] = ej.ius,
    };

    /// <summary>
    /// Six modes map to TreeNode218 through TreeNode223, but Quaternary sits on TreeNode222 and
    /// Quinary on TreeNode221, the reverse of their declaration order.
    /// </summary>
    private static readonly Dictionary<ModeOption, DataNode> modeToNode = new Dictionary<ModeOption, DataNode>
    {
        [ModeOption.Primary] = dbo.TreeNode218,
        [ModeOption.Secondary] = dbo.TreeNode219,
        [ModeOption.Tertiary] = dbo.TreeNode220,
        [ModeOption.Quaternary] = dbo.TreeNode222,
        [ModeOption.Quinary] = dbo.TreeNode221,
        [ModeOption.Senary] = dbo.TreeNode223,
    };

    /// <summary>
    /// Unlike the other tables, this one uses the Add-style initializer. A duplicate node key
    /// therefore throws ArgumentException while the type initializes, instead of overwriting. Here
    /// TreeNode221 yields Quinary.
    /// </summary>
    private static readonly Dictionary<DataNode, ModeOption> nodeToMode = new Dictionary<DataNode, ModeOption>
    {
        { dbo.TreeNode218, ModeOption.Primary },
        { dbo.TreeNode219, ModeOption.Secondary },
        { dbo.TreeNode220, ModeOption.Tertiary },
        { dbo.TreeNode222, ModeOption.Quaternary },
        { dbo.TreeNode221, ModeOption.Quinary },
        { dbo.TreeNode223, ModeOption.Senary },
    };
}
