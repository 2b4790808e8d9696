using System.Collections.Generic;

internal sealed class PacketBuilder
{
    private string label;
    private SymmetricAlgorithm2 algorithm;
    private BufferSource source;
    private int id;
    private byte[] data;
    private bool flag;
    private SegmentPair pair;
    private ColumnSet primaryColumns;
    private ColumnSet secondaryColumns;
    private KeyBuffer keyBuffer;
    private IList<KeyBlock3> blocks = new List<KeyBlock3>();

    /// <summary>
    /// Both constructors copy every argument to fields and then seed blocks with one KeyBlock3
    /// built from the same values. false always goes in the same position.
    /// </summary>
    public PacketBuilder(int id, SegmentPair pair, string label, SymmetricAlgorithm2 algorithm, byte[] data, bool flag,
        ColumnSet primaryColumns, ColumnSet secondaryColumns, KeyBuffer keyBuffer)
    {
        this.id = id;
        this.pair = pair;
        this.label = label;
        this.algorithm = algorithm;
        this.data = data;
        this.flag = flag;
        this.primaryColumns = primaryColumns;
        this.secondaryColumns = secondaryColumns;
        this.keyBuffer = keyBuffer;
        blocks.Add(new KeyBlock3(id, pair, label, algorithm, data, false, flag, primaryColumns, secondaryColumns, keyBuffer));
    }

    public PacketBuilder(int id, SegmentPair pair, string label, SymmetricAlgorithm2 algorithm, BufferSource source, byte[] data, bool flag,
        ColumnSet primaryColumns, ColumnSet secondaryColumns, KeyBuffer keyBuffer)
    {
        this.id = id;
        this.pair = pair;
        this.label = label;
        this.algorithm = algorithm;
        this.data = data;
        this.flag = flag;
        this.primaryColumns = primaryColumns;
        this.secondaryColumns = secondaryColumns;
        this.keyBuffer = keyBuffer;
        this.source = source;
        // This overload passes source before data. The other overload leaves source null.
        blocks.Add(new KeyBlock3(id, pair, label, algorithm, source, data, false, flag, primaryColumns, secondaryColumns, keyBuffer));
    }
}
