/// <summary>
/// Base for key material that requires non-null settings and rejects null with
/// ArgumentNullException.
/// </summary>
internal abstract class ParameterizedBase : KeyMaterial {
    private readonly Settings2 settings;
    internal ParameterizedBase(bool isPrivate, Settings2 settings) : base(isPrivate) {
        this.settings = settings ?? throw new System.ArgumentNullException(StringTable.Get(2071037989));
    }
}
