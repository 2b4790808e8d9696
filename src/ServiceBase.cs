abstract class ServiceBase : IStreamWriter
{
    protected readonly int fieldSize;
    protected IKeyDeriver keyDeriver;

    public abstract void Copy(System.IO.Stream nonceGeneratorStream);
    public abstract void Write(IServiceBase publicKey);
    public abstract void Copy(IServiceBase otherParty);

    protected ServiceBase(int mantissaBits)
    {
        // Fixed per instance; subclasses can read it but not change it.
        fieldSize = mantissaBits;
    }
}
