/// <summary>
/// Stores a policy source and passes the fixed value 255 to the base constructor.
/// </summary>
internal sealed class BoundedPolicy : KeyBase {
    private PolicySource source;
    public BoundedPolicy(KeyBuffer buffer, PolicySource source) : base(buffer, 255) {
        this.source = source;
    }
}
