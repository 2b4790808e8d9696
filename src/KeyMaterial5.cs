/// <summary>
/// Read-only struct wrapping a byte array that only code inside the type can create.
/// </summary>
internal readonly struct KeyMaterial5
{
    private readonly byte[] data;

    private KeyMaterial5(byte[] data)
    {
        this.data = data;
    }
}
