/// <summary>
/// Reader that keeps parallel lists of bindings and key material, filled either from a sequence of
/// key blocks or from one data array and key.
/// </summary>
internal sealed class ResourceBundle : BaseReader {
    private DataNode contentType;
    private DataNode digestAlgorithm;
    private Header22 header;
    private byte[] content;
    private readonly System.Collections.Generic.List<Binding2> bindings = new System.Collections.Generic.List<Binding2>();
    private readonly System.Collections.Generic.List<KeyMaterial> keys = new System.Collections.Generic.List<KeyMaterial>();
    internal ResourceBundle(System.Collections.Generic.IEnumerable<KeyBlock2> blocks) {
        // Each block adds one binding and one key, so index i in both lists refers to the same
        // block.
        foreach (KeyBlock2 block in blocks) {
            bindings.Add(new Binding2(CodeGroups.Encode(block)));
            keys.Add(block.GetKeyMaterial());
        }
    }
    internal ResourceBundle(byte[] data, KeyMaterial key) {
        bindings.Add(new Binding2(new Buffer22(data)));
        keys.Add(key);
    }
}
