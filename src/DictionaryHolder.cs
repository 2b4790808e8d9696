/*
 * Pairs a payload codec, which must not be null, with an int-keyed dictionary of byte arrays that
 * is stored by reference and may be null.
 */
using System;
using System.Collections.Generic;

internal sealed class DictionaryHolder {
    private readonly IPayloadCodec codec;
    private readonly System.Collections.Generic.IDictionary<int, byte[]> entries;
    public DictionaryHolder(IPayloadCodec codec, System.Collections.Generic.IDictionary<int, byte[]> entries) {
        if (codec == null) {
            throw new System.ArgumentNullException(StringTable.Get(2070985800));
        }
        this.codec = codec;
        this.entries = entries;
    }
}
