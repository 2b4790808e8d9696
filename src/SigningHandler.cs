using System.Net.Http;

internal sealed class SigningHandler : DelegatingHandler
{
    public SigningHandler(string keyName, byte[] key)
    {
        this.keyName = keyName;
        this.key = key;
        // Each instance creates its own inner handler, so requests go straight to the network
        // through it.
        this.InnerHandler = new HttpClientHandler();
    }

    private readonly string keyName;

    private readonly byte[] key;
}
