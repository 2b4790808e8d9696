internal sealed partial class Sect571FieldElement : FieldElementBase {
    protected internal readonly ulong[] Words;
    public Sect571FieldElement(Org.BouncyCastle.Math.BigInteger value) {
        // Null, negative values and values wider than 571 bits are rejected, so every accepted
        // value fits in the nine 64-bit words (576 bits) that the hash below reads.
        if (value == null || value.SignValue < 0 || value.BitLength > 571) {
            throw new System.ArgumentException(StringTable.GetStringResource(2071066984), StringTable.GetStringResource(2071066884));
        }
        Words = LongTables.FromBigInteger(value);
    }
    public Sect571FieldElement() {
        Words = RandomFieldSource.Create();
    }
    /// <summary>
    /// Keeps the caller's array by reference, so later writes to it change this element; callers
    /// must hand over an array they no longer modify.
    /// </summary>
    protected internal Sect571FieldElement(ulong[] words) {
        Words = words;
    }
    public override bool Equals(object obj) {
        return EqualsElement(obj as Sect571FieldElement);
    }
    public override int GetHashCode() {
        // Hashes all nine words, the full width needed for 571 bits.
        return 5711052 ^ ArrayHelper.ComputeHash(Words, 0, 9);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(Words);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => BinaryField(571, 2, 5, 10, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new Sect571FieldElement(x);
}
public sealed partial class LayoutSection {
    private string tabName;
    private System.Collections.Generic.Dictionary<string, string> attributes;
    private string title;
    private int position;
    private bool hasAttributes;
    private App.Charting.LayoutGroupKind groupKind;
    public LayoutSection(string tabName, int position, string title, App.Charting.LayoutGroupKind groupKind, System.Collections.Generic.Dictionary<string, string> attributes = null) {
        TabName = tabName;
        Set(position);
        Set(title);
        Set(groupKind);
        // The has-attributes flag is true only for a non-null dictionary with at least one entry,
        // so a null dictionary and an empty one set the same flag.
        Set(attributes != null && System.Linq.Enumerable.Any<System.Collections.Generic.KeyValuePair<string, string>>((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>)attributes));
        Set(attributes);
    }
    public string TabName {
        get => tabName;
        private set {
            tabName = value;
        }
    }
}
internal sealed class ValidationFailure : AdapterBase {
    private readonly DataNode identifier;
    private readonly FilterFactory factory;
    public ValidationFailure(DataNode identifier, FilterFactory factory) {
        if (identifier == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071156592));
        }
        if (factory == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071156591));
        }
        this.identifier = identifier;
        this.factory = factory;
    }
    public static readonly DataNode PrimaryValue = Resources2.GroupFChild4B;
    public static readonly DataNode SecondaryValue = Resources2.GroupFChild4A;
    public override string ToString() {
        return StringTable.GetStringResource(2071156506) + identifier.GetIdentifier() + StringTable.GetStringResource(2071176132);
    }
}
internal abstract class ObjectIdentifiers4 {
    /// <summary>
    /// Static initializers run in textual order, and every identifier below branches from Root, so
    /// Root must stay declared first or Branch is called on null.
    /// </summary>
    public static readonly DataNode Root = new DataNode(StringTable.GetStringResource(2071157179));
    public static readonly DataNode Oid1 = Root.Branch(StringTable.GetStringResource(2071172322));
    public static readonly DataNode KeyOid = Root.Branch(StringTable.GetStringResource(2071172274));
    public static readonly DataNode Oid3 = Root.Branch(StringTable.GetStringResource(2071172170));
    public static readonly DataNode Oid4 = Root.Branch(StringTable.GetStringResource(2071172162));
    public static readonly DataNode Oid5 = Root.Branch(StringTable.GetStringResource(2071172202));
}
internal sealed class ValueHolder6 : AdapterBase {
    private readonly DataNode identifier;
    private readonly AdapterBase value;
    public ValueHolder6(DataNode identifier, AdapterBase value) {
        if (identifier == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071156889));
        }
        if (value == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071156884));
        }
        this.identifier = identifier;
        this.value = value;
    }
    public AdapterBase Value {
        get => value;
    }
}
internal sealed partial class Sect131FieldElement : FieldElementBase {
    protected internal readonly ulong[] Words;
    public Sect131FieldElement(Org.BouncyCastle.Math.BigInteger value) {
        // Null, negative values and values wider than 131 bits are rejected, so the value fits in
        // three 64-bit words (192 bits).
        if (value == null || value.SignValue < 0 || value.BitLength > 131) {
            throw new System.ArgumentException(StringTable.GetStringResource(2071067510), StringTable.GetStringResource(2071067394));
        }
        Words = ValueTables.FromBigInteger(value);
    }
    public Sect131FieldElement() {
        Words = FieldWords.Create();
    }
    /// <summary>
    /// Keeps the caller's array by reference; callers must not modify it afterwards.
    /// </summary>
    protected internal Sect131FieldElement(ulong[] words) {
        Words = words;
    }
    public override bool Equals(object obj) {
        return EqualsElement(obj as Sect131FieldElement);
    }
    public override int GetHashCode() {
        // Three words cover the 131-bit field, so the hash reads all of them.
        return 131832 ^ ArrayHelper.ComputeHash(Words, 0, 3);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(Words);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => BinaryField(131, 2, 3, 8, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new Sect131FieldElement(x);
}
internal sealed class ElementSequence : AdapterBase {
    private readonly FilterResolver elements;
    private ElementSequence(BaseWrapper2 items) {
        // Rejects an empty wrapper, keeping the count at one or more for ToString.
        if (items.Count < 1) {
            throw new System.ArgumentException(StringTable.GetStringResource(2071156189), StringTable.GetStringResource(2071155675));
        }
        elements = FilterResolver.Create(items, new System.Func<AdapterBase, AdapterBase>(ElementBase.Convert));
    }
    public ElementSequence(ElementBase element) {
        // A null element throws before the resolver is created, so the sequence always holds
        // exactly one element.
        elements = FilterResolver.Create((AdapterBase)(element ?? throw new System.ArgumentNullException(StringTable.GetStringResource(2071155670))));
    }
    public ElementSequence(ElementBase[] items) {
        // The null and null-element check comes before the length check, so a null array reports a
        // null argument rather than an empty one.
        if (ArrayHelper.IsNullOrContainsNull(items)) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071155661), StringTable.GetStringResource(2071170223));
        }
        if (items.Length < 1) {
            throw new System.ArgumentException(StringTable.GetStringResource(2071156189), StringTable.GetStringResource(2071155704));
        }
        AdapterBase[] adapters = items;
        elements = FilterResolver.Create(adapters);
    }
    /// <summary>
    /// Reads element 0 without a count check; every constructor guarantees at least one element.
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.GetStringResource(2071155703));
        builder.Append((object)elements[0]);
        for (int i = 1; i < elements.Count; i++) {
            builder.Append(StringTable.GetStringResource(2071176151));
            builder.Append((object)elements[i]);
        }
        return builder.ToString();
    }
}
internal sealed class CurveDomain {
    protected readonly Org.BouncyCastle.Math.BigInteger Prime;
    protected readonly Org.BouncyCastle.Math.BigInteger Order;
    protected readonly CurveDefinition Definition;
    public CurveDomain(Org.BouncyCastle.Math.BigInteger prime, Org.BouncyCastle.Math.BigInteger order, CurveDefinition definition) {
        Prime = prime;
        Order = order;
        Definition = definition;
    }
}
internal sealed class VersionedReader : AdapterBase {
    private readonly BaseWrapper2 sequence;
    private readonly NumberWrapper versionNumber;
    private readonly ProviderWrapper provider;
    private readonly Grammar grammar;
    private readonly TimeWrapper startTime;
    private readonly TimeWrapper endTime;
    private readonly BaseWrapper2 entries;
    private readonly ExtensionTable extensions;
    public int Version {
        // The stored number is zero-based, so a stored 0 reports version 1 and a stored 2 reports
        // version 3.
        get => versionNumber.IntValue() + 1;
    }

    /// <summary>
    /// Wraps the source lazily: nothing is converted until an element is read.
    /// </summary>
    private sealed class ConvertingEnumerable : System.Collections.Generic.IEnumerable<EntryNode>, System.Collections.IEnumerable {
        private readonly System.Collections.Generic.IEnumerable<AdapterBase> source;
        internal ConvertingEnumerable(System.Collections.Generic.IEnumerable<AdapterBase> source) {
            this.source = source;
        }
        public System.Collections.Generic.IEnumerator<EntryNode> GetEnumerator() {
            return new VersionedReader.ConvertingEnumerable.ConvertingEnumerator(source.GetEnumerator());
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        internal sealed class ConvertingEnumerator : System.Collections.Generic.IEnumerator<EntryNode>, System.Collections.IEnumerator, System.IDisposable {
            private readonly System.Collections.Generic.IEnumerator<AdapterBase> inner;
            internal ConvertingEnumerator(System.Collections.Generic.IEnumerator<AdapterBase> inner) {
                this.inner = inner;
            }
            /// <summary>
            /// Disposing this enumerator also disposes the underlying one.
            /// </summary>
            public void Dispose() {
                inner.Dispose();
                System.GC.SuppressFinalize((object)this);
            }
            public bool MoveNext() {
                return inner.MoveNext();
            }
            public void Reset() {
                inner.Reset();
            }
            public EntryNode Current {
                // Converts on each read, so reading Current twice converts the same item twice.
                get => EntryNode.GetInstance((object)inner.Current);
            }
            object System.Collections.IEnumerator.Current {
                get => Current;
            }
        }
    }
}
internal static partial class AsyncStreamHelper {
    internal static async System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<ConfigKey, object>> ReadBufferedAsync(System.IO.Stream source, long? bufferLength) {
        // A null length gives an initial capacity of 0; the stream still grows as data is copied.
        using (System.IO.MemoryStream buffer = new System.IO.MemoryStream((int)bufferLength.GetValueOrDefault())) {
            await source.CopyToAsync((System.IO.Stream)buffer);
            // Rewinds after copying, otherwise ReadEntries would start at the end of the buffer
            // and find nothing.
            buffer.Position = 0L;
            return ReadEntries((System.IO.Stream)buffer);
        }
    }
    /// <summary>
    /// Every exception, cancellation included, becomes a null result, so callers must check for
    /// null rather than catch.
    /// </summary>
    internal static async System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<ConfigKey, object>> TryReadAsync(System.IO.Stream stream, long? length, System.Threading.CancellationToken cancellationToken) {
        try {
            return await ReadAsync(stream, length, cancellationToken);
        } catch {
            return null;
        }
    }
}
internal sealed class CryptoTransformWrapper : BlockTransform2 {
    private System.Security.Cryptography.ICryptoTransform transform;
    public CryptoTransformWrapper(System.Security.Cryptography.ICryptoTransform transform) {
        this.transform = transform;
    }
    /// <summary>
    /// The wrapper owns the transform it was given and disposes it; callers must not use the
    /// transform after disposing the wrapper.
    /// </summary>
    public override void Dispose() {
        transform.Dispose();
    }
}
internal sealed class Sect233K1Curve : BinaryCurve {
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement2(x);

    protected readonly CurveGenerator generator;
    /// <summary>
    /// Field of degree 233 reduced by x^233 + x^74 + 1; the trailing zeros mark a trinomial rather
    /// than a pentanomial.
    /// </summary>
    public Sect233K1Curve() : base(233, 74, 0, 0) {
        generator = new CurveGenerator((IFieldFactory)this, (CurvePoint)null, (CurvePoint)null);
        // Koblitz curve with a = 0 and b = 1.
        curveA = ((IFieldFactory)this).FromBigInteger(Org.BouncyCastle.Math.BigInteger.Zero);
        curveB = ((IFieldFactory)this).FromBigInteger(Org.BouncyCastle.Math.BigInteger.One);
        order = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.GetStringResource(2071138687)));
        // The group order is the point count divided by this cofactor of 4.
        cofactor = Org.BouncyCastle.Math.BigInteger.Four;
        coordinateSystem = 6;
    }
    /// <summary>
    /// Z is 1 for affine points.
    /// </summary>
    private static readonly CurvePoint[] AffineZs = new CurvePoint[]{new BinaryFieldElement2(Org.BouncyCastle.Math.BigInteger.One)};
    private sealed class LookupTable : MultiplierBase {
        private readonly Sect233K1Curve curve;
        private readonly ulong[] table;
        private readonly int size;
        internal LookupTable(Sect233K1Curve curve, ulong[] table, int size) {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
public sealed partial class WizardGroup : System.ComponentModel.INotifyPropertyChanged {
    private string groupName;
    private System.Collections.ObjectModel.ObservableCollection<WizardParameter> wizardParameters;
    private bool isSelected;
    private WizardParameter selectedParameter;
    private System.Collections.ObjectModel.ObservableCollection<string> wizardDescriptions;
    public WizardGroup(string groupName) {
        GroupName = groupName;
        WizardParameters = new System.Collections.ObjectModel.ObservableCollection<WizardParameter>();
        SelectedParameter = null;
    }
    public string GroupName {
        get => groupName;
        set {
            groupName = value;
            OnPropertyChanged(StringTable.GetStringResource(2070960493));
        }
    }
    public System.Collections.ObjectModel.ObservableCollection<WizardParameter> WizardParameters {
        get => wizardParameters;
        set {
            wizardParameters = value;
            OnPropertyChanged(StringTable.GetStringResource(2070960413));
        }
    }
    public System.Collections.ObjectModel.ObservableCollection<string> WizardDescriptions {
        get => wizardDescriptions;
        set {
            wizardDescriptions = value;
            OnPropertyChanged(StringTable.GetStringResource(2070960388));
        }
    }
    public bool IsSelected {
        get => isSelected;
        set {
            isSelected = value;
            OnPropertyChanged(StringTable.GetStringResource(2070992356));
        }
    }
    public WizardParameter SelectedParameter {
        get => selectedParameter;
        // Raises two notifications because IsParameterSelected is computed from this property and
        // has no setter to raise its own.
        set {
            selectedParameter = value;
            OnPropertyChanged(StringTable.GetStringResource(2070960429));
            OnPropertyChanged(StringTable.GetStringResource(2071439061));
        }
    }
    /// <summary>
    /// False both when nothing is selected and when the selected parameter's name is null, empty or
    /// whitespace.
    /// </summary>
    public bool IsParameterSelected {
        get {
            if (SelectedParameter != null) {
                return !string.IsNullOrWhiteSpace(SelectedParameter.Name);
            }
            return false;
        }
    }
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
}
internal sealed class SourceReader : AdapterBase {
    private readonly NameResolver resolver;
    private readonly NumberWrapper number;
    private readonly ChangeTracker tracker;
    public SourceReader(NameResolver resolver, NumberWrapper number, ChangeTracker tracker) {
        if (resolver == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071158262));
        }
        if (number == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071158253));
        }
        this.resolver = resolver;
        this.number = number;
        // The tracker is stored without a null check, unlike the resolver and number, so it may be
        // null here.
        this.tracker = tracker;
    }
    public static SourceReader GetInstance(object obj) {
        switch (obj) {
            case null:
                return null;
            case SourceReader reader:
                return reader;
            case IPosition position when position.GetKey() is BaseWrapper2 sequence:
                return new SourceReader(NameResolver.GetInstance(sequence[0]), NumberWrapper.GetInstance(sequence[1]), sequence.Count > 2 ? (ChangeTracker)sequence[2] : null);
        }
        throw new System.ArgumentException("illegal object in GetInstance: " + obj.GetType().Name, nameof(obj));
    }
    /// <summary>
    /// The issuer and serial inside a tagged object.
    /// </summary>
    public static SourceReader Create(CertificateReader reader, bool declaredExplicit) {
        return GetInstance(reader.GetBaseObject(declaredExplicit, 0x30));
    }
}
public sealed partial class ChartController {
    private double interval = 50d;
    private bool autoScale = true;
    private bool isPaused;
    private AppMode mode;
    private ChartData chartData;
    private double minimum;
    private double maximum;
    private double span;
    private int pointCount;
    private int decimals = 2;
    private double baseline;
    private System.Collections.Generic.Dictionary<string, int> seriesIndices = new System.Collections.Generic.Dictionary<string, int>();
    private bool isRunning;
    private bool isFirstUpdate = true;
    private double lastValue;
    private double lastTime;
    private double lastScale = -1d;
    private System.Diagnostics.Stopwatch updateWatch = new System.Diagnostics.Stopwatch();
    private System.Diagnostics.Stopwatch renderWatch = new System.Diagnostics.Stopwatch();
    private ChartSeriesOptions seriesOptions;
    private VirtualMeasurement[] measurements;
    public ChartController() {
        Apply(AppMode.Default);
    }
    public async System.Threading.Tasks.Task AdjustAsync(bool reset, double value) {
        // Both operands are evaluated. The reset path applies the value and returns without
        // refreshing the content view; only the other path refreshes.
        if (baseline == 0d & reset) {
            Apply(true, value);
            return;
        }
        Apply(false, value);
        await App.Charting.MainWindow2.GetContentView().RefreshAsync();
    }
}
internal sealed class KeyPairHolder3 : AdapterBase {
    private readonly ProviderWrapper provider;
    private readonly ChangeTracker tracker;
    public KeyPairHolder3(ProviderWrapper provider, ChangeTracker tracker) {
        if (provider == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071110894));
        }
        if (tracker == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071110885));
        }
        this.provider = provider;
        this.tracker = tracker;
    }
    public KeyPairHolder3(ExpressionSource source) {
        if (source == null) {
            throw new System.ArgumentNullException(StringTable.GetStringResource(2071110800));
        }
        // Provider and tracker come straight from the source with no null check, unlike the other
        // constructor, which rejects nulls.
        provider = source.GetProvider();
        tracker = source.GetTracker();
    }
}
internal sealed partial class BigIntegerTriple : KeyParameterBase {
    private readonly Org.BouncyCastle.Math.BigInteger first;
    private readonly Org.BouncyCastle.Math.BigInteger second;
    private readonly Org.BouncyCastle.Math.BigInteger third;
    internal BigIntegerTriple(Org.BouncyCastle.Math.BigInteger first, Org.BouncyCastle.Math.BigInteger second, Org.BouncyCastle.Math.BigInteger third) {
        this.first = first;
        this.second = second;
        this.third = third;
    }
    public override bool Equals(object obj) {
        BigIntegerTriple other = obj as BigIntegerTriple;
        if (other != null) {
            return EqualsTriple(other);
        }
        return false;
    }
    public override int GetHashCode() {
        // Only the first and third values feed the hash, so triples that differ only in the second
        // value share a hash code.
        return System.HashCode.Combine<Org.BouncyCastle.Math.BigInteger, Org.BouncyCastle.Math.BigInteger>(first, third);
    }
}
internal sealed class ProtocolState {
    /// <summary>
    /// Version starts at the shared default; every other part stays null until set.
    /// </summary>
    private NumberWrapper version = NumberWrapper.Default;
    private ProviderWrapper provider = null;
    private Grammar grammar = null;
    private TimeWrapper startTime = null;
    private TimeWrapper endTime = null;
    private AdapterBase extensions = null;
    private System.Collections.Generic.List<BaseWrapper2> entries = null;
    public ProtocolState() {
    }
}
internal sealed class HashEngine : IStreamCombiner, IWriter {
    private readonly Token[] matchTokens = new Token[192];
    private readonly Token[] repeatLongTokens = new Token[192];
    private readonly Token[] repeatTokens = new Token[12];
    private readonly Token[] repeatTokens0 = new Token[12];
    private readonly Token[] repeatTokens1 = new Token[12];
    private readonly Token[] repeatTokens2 = new Token[12];
    private readonly HashEngine.StateBlock lengthBlock = new HashEngine.StateBlock();
    private readonly HashEngine.BlockTable literalTable = new HashEngine.BlockTable();
    private readonly BufferState bufferState = new BufferState();
    private readonly BitTree alignTree = new BitTree(4);
    private readonly Token[] positionTokens = new Token[114];
    private readonly BitTree[] slotTrees = new BitTree[4];
    private readonly Chunk2 chunk = new Chunk2();
    private readonly HashEngine.StateBlock repeatLengthBlock = new HashEngine.StateBlock();
    private bool initialized = false;
    private uint previousSize;
    private uint currentSize;
    private uint counter;
    public HashEngine() {
        // Starts at the largest uint value, so a zero or any real size differs from it at the
        // first comparison.
        previousSize = uint.MaxValue;
        // The array starts with null slots, so each of the four slot trees must be created here
        // before use; each is 6 levels deep.
        for (int i = 0; i < 4L; i++) {
            slotTrees[i] = new BitTree(6);
        }
    }
    private sealed class StateBlock {
        private readonly BitTree highTree = new BitTree(8);
        /// <summary>
        /// These arrays are created empty, so each tree slot is null until filled.
        /// </summary>
        private readonly BitTree[] lowTrees = new BitTree[16];
        private readonly BitTree[] midTrees = new BitTree[16];
        private Token choice = null;
        private Token secondChoice = null;
        private uint stateCount = 0;
        public StateBlock() {
        }
    }
    private sealed class BlockTable {
        private HashEngine.BlockTable.BlockEntry[] entries = null;
        private int previousBits = 0;
        private int positionBits = 0;
        private uint positionMask = 0;
        internal struct BlockEntry {
            private Token[] tokens;
        }
    }
}
internal sealed class Sect163K1Curve : BinaryCurve {
    internal override CurvePoint FromBigInteger(Org.BouncyCastle.Math.BigInteger x) => new BinaryFieldElement3(x);

    protected readonly CurveGenerator2 generator;
    /// <summary>
    /// Field of degree 163 reduced by the pentanomial x^163 + x^7 + x^6 + x^3 + 1.
    /// </summary>
    public Sect163K1Curve() : base(163, 3, 6, 7) {
        generator = new CurveGenerator2((IFieldFactory)this, (CurvePoint)null, (CurvePoint)null);
        // Koblitz curve with a = b = 1; both coefficients share one element instance.
        curveA = ((IFieldFactory)this).FromBigInteger(Org.BouncyCastle.Math.BigInteger.One);
        curveB = curveA;
        order = new Org.BouncyCastle.Math.BigInteger(1, ByteCodec.Decode(StringTable.GetStringResource(2071139494)));
        // The cofactor here is 2, unlike the degree-233 curve.
        cofactor = Org.BouncyCastle.Math.BigInteger.Two;
        coordinateSystem = 6;
    }
    private static readonly CurvePoint[] AffineZs = new CurvePoint[]{new BinaryFieldElement3(Org.BouncyCastle.Math.BigInteger.One)};
    private sealed class LookupTable : MultiplierBase {
        private readonly Sect163K1Curve curve;
        private readonly ulong[] table;
        private readonly int size;
        internal LookupTable(Sect163K1Curve curve, ulong[] table, int size) {
            this.curve = curve;
            this.table = table;
            this.size = size;
        }
    }
}
