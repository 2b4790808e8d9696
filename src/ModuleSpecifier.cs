/*
 * Splits a module name into a kind and a local name, keeping the full name for equality, hashing
 * and ToString. The constructor is private, and only fullName takes part in Equals and
 * GetHashCode.
 */
using System;

internal readonly struct ModuleSpecifier
    : IEquatable<ModuleSpecifier>
    , INameKey
{
    private readonly SpecifierKind kind;
    private readonly string fullName;
    private readonly string localName;

    private ModuleSpecifier(string name, bool explicitPrefix)
    {
        int separator = name.IndexOf('@');

        this.fullName = name;
        // An '@' after the first character marks Qualified; 'a@b' gives local name 'b'.
        if (separator > 0)
        {
            this.kind = SpecifierKind.Qualified;
            this.localName = name.Substring(separator + 1);
        }
        else if (InvariantStringOrder.blal(name, StringTable.vqk(2071175793)))
        {
            this.kind = SpecifierKind.Prefixed;
            this.localName = name;
        }
        else if (separator < 0)
        {
            this.kind = SpecifierKind.Plain;
            this.localName = name;
        }
        else
        {
            this.kind = SpecifierKind.Scoped;
            this.localName = name.Substring(1);
        }

        // Length of the part before localName: 'a@b' gives 3-1=2, '@x' gives 1, Plain gives 0.
        int prefixLength = this.kind == SpecifierKind.Prefixed
            ? (explicitPrefix ? 1 : 0)
            : name.Length - this.localName.Length;

        ArgumentGuard.zka(name, prefixLength, StringTable.vqk(2071012529));
    }

    public bool Equals(ModuleSpecifier other) =>
        InvariantStringOrder.usn(fullName, other.fullName);

    /// <inheritdoc/>
    public override bool Equals(object obj) =>
        obj is ModuleSpecifier other && Equals(other);

    /// <inheritdoc/>
    public override int GetHashCode() =>
        fullName == null
            ? 0
            : StringComparer.OrdinalIgnoreCase.GetHashCode(fullName);

    /// <inheritdoc/>
    public override string ToString() => fullName;
}
