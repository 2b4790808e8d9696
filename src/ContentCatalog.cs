/// <summary>
/// Abstract base that collects adapters in pending and retained lists, handler entries, and byte
/// arrays cached per DataNode, along with completion and failure flags. A subclass must supply a
/// non-null host buffer, and the logger starts as Defaults2.Default. The static name fields each
/// store a catalog node's GetName result once, when the type is initialized.
/// </summary>
internal abstract class ContentCatalog {
    internal System.Collections.Generic.List<AdapterBase> pending = new System.Collections.Generic.List<AdapterBase>();
    internal System.Collections.Generic.List<AdapterBase> retained = new System.Collections.Generic.List<AdapterBase>();
    internal System.Collections.Generic.List<Handler3> entries = new System.Collections.Generic.List<Handler3>();
    /// <summary>
    /// Lookups rely on DataNode equality and hashing. Storing a node that is already present
    /// replaces its bytes through the indexer but throws through Add.
    /// </summary>
    internal System.Collections.Generic.Dictionary<DataNode, byte[]> keyCache = new System.Collections.Generic.Dictionary<DataNode, byte[]>();
    internal bool isComplete;
    internal bool isFailed;
    protected readonly KeyBuffer host;
    /// <summary>
    /// The field is internal and not readonly, so other code in the assembly can replace the logger
    /// after construction.
    /// </summary>
    internal Logger policy = Defaults2.Default;
    protected ContentCatalog(KeyBuffer host) {
        this.host = host ?? throw new System.ArgumentNullException(StringTable.Get(2071118445));
    }
    /// <summary>
    /// These initializers run in textual order, and an exception from any GetName call surfaces as
    /// a TypeInitializationException when these fields are first used.
    /// </summary>
    public static readonly string AmpyName = Catalog2.Ampy.GetName();
    public static readonly string AnjkName = ConstantsA.Anjk.GetName();
    public static readonly string BaboName = CatalogNodes.Babo.GetName();
    public static readonly string BablName = CatalogNodes.Babl.GetName();
    public static readonly string BabmName = CatalogNodes.Babm.GetName();
    public static readonly string BabnName = CatalogNodes.Babn.GetName();
    public static readonly string BabpName = CatalogNodes.Babp.GetName();
    public static readonly string BabqName = CatalogNodes.Babq.GetName();
    public static readonly string BabrName = CatalogNodes.Babr.GetName();
    public static readonly string BabsName = CatalogNodes.Babs.GetName();
    public static readonly string BabtName = CatalogNodes.Babt.GetName();
    public static readonly string BabuName = CatalogNodes.Babu.GetName();
    public static readonly string BabvName = CatalogNodes.Babv.GetName();
    public static readonly string BabwName = CatalogNodes.Babw.GetName();
    public static readonly string RhzName = ConstantTypes.Rhz.GetName();
    public static readonly string AlgoName = ConstantsE.Algo.GetName();
    public static readonly string RnmName = ConstantsH.Rnm.GetName();
    public static readonly string RnlName = ConstantsH.Rnl.GetName();
    public static readonly string RnnName = ConstantsH.Rnn.GetName();
    public static readonly string AaozName = Profile2.Aaoz.GetName();
    public static readonly string RgqName = ConstantTypes.Rgq.GetName();
    public static readonly string BbwdName = ConstantsC.Bbwd.GetName();
    public static readonly string BbuqName = ConstantsC.Bbuq.GetName();
    public static readonly string RgzName = ConstantTypes.Rgz.GetName();
    public static readonly string AlgzName = ConstantsE.Algz.GetName();
    public static readonly string AlhaName = ConstantsE.Alha.GetName();
    public static readonly string AnhpName = ConstantsF.Anhp.GetName();
    public static readonly string AnhqName = ConstantsF.Anhq.GetName();
}
