internal sealed partial class ConstrainedProvider : KeyBase {
    private readonly Constraint constraint;
    /// <summary>
    /// The base receives the value GetLimit computes from the constraint, which is evaluated before
    /// the constraint field is assigned.
    /// </summary>
    public ConstrainedProvider(KeyBuffer buffer, Constraint constraint) : base(buffer, GetLimit(constraint)) {
        this.constraint = constraint;
    }
}
