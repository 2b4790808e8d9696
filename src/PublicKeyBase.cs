/// <summary>
/// Base of the keys that carry domain parameters next to the private/public flag.
/// </summary>
internal abstract class PublicKeyBase : KeyMaterial
{
    protected readonly ExternalDescriptor descriptor;

    protected PublicKeyBase(bool isPrivate, ExternalDescriptor descriptor) : base(isPrivate)
    {
        this.descriptor = descriptor ?? throw new System.ArgumentNullException(nameof(descriptor));
    }
}
