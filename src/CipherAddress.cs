/// <summary>
/// Holds an hfz cipher, a new hgo unless one is passed in, plus parameters and a key buffer.
/// </summary>
internal class CipherAddress : AddressBase
{
    public CipherAddress()
    {
        this.cipher = new hgo();
    }

    public CipherAddress(hfz cipher)
    {
        this.cipher = cipher;
    }

    protected readonly hfz cipher;

    protected gbv parameters;

    protected KeyBuffer keyBuffer;
}
