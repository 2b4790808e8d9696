abstract class ServiceBase : IStreamWriter
{
    protected readonly int fieldSize;
    protected IKeyDeriver keyDeriver;

    public abstract void Copy(System.IO.Stream nonceGeneratorStream);
    public abstract void Write(IServiceBase publicKey);
    public abstract void Copy(IServiceBase otherParty);

    // The rest of IStreamWriter is left to each kind of exchange.
    public abstract void Write(IKeyDeriver deriver);
    public abstract void Write(Descriptor descriptor);
    public abstract void Write(System.IO.Stream stream);
    public abstract void Flush();
    public abstract void Copy(Descriptor descriptor);
    public abstract void Flush(System.IO.Stream stream);

    protected ServiceBase(int mantissaBits)
    {
        // Fixed per instance; subclasses can read it but not change it.
        fieldSize = mantissaBits;
    }
}
