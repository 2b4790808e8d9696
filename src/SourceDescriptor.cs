/*
 * Describes a named source tied to a private key and a buffer that may be null, keeping the name
 * both parsed and as text. The string constructor parses the text with NameParser, and the wrapper
 * constructor formats text with NameFormatter, so either way both forms are set. In both, the name
 * and the key must be non-null and the key must be private.
 */
using System;

internal sealed class SourceDescriptor : ParserContext {
    private readonly ProviderWrapper name;
    private readonly string nameText;
    private readonly KeyMaterial key;
    private readonly KeyBuffer buffer;
    public SourceDescriptor(string nameText, KeyMaterial key, KeyBuffer buffer) {
        if (nameText == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071048830));
        }
        if (key == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071048821));
        }
        // A non-null key that is not private still throws, as ArgumentException rather than
        // ArgumentNullException.
        if (!key.IsPrivate()) {
            throw new System.ArgumentException(StringTable.Get(2071048800), StringTable.Get(2071048762));
        }
        // Parsing runs only after every check has passed, so a bad key throws before NameParser
        // sees the text.
        name = NameParser.Parse(nameText);
        this.nameText = nameText;
        this.key = key;
        this.buffer = buffer;
    }
    public SourceDescriptor(ProviderWrapper name, KeyMaterial key, KeyBuffer buffer) {
        if (name == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071048753));
        }
        if (key == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071048748));
        }
        if (!key.IsPrivate()) {
            throw new System.ArgumentException(StringTable.Get(2071048800), StringTable.Get(2071049179));
        }
        this.name = name;
        nameText = NameFormatter.ToText(name);
        this.key = key;
        this.buffer = buffer;
    }
}
