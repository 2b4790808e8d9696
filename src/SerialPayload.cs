/*
 * Adapter over a byte array wrapped as a data source, with its length checked by ValidateLength.
 */
using System.IO;

internal sealed partial class SerialPayload : AdapterBase {
    private readonly DataSource2 data;
    private readonly int length;
    public SerialPayload(byte[] bytes, int length) {
        data = DefaultProvider.Create(bytes);
        this.length = ValidateLength(length);
    }
}
