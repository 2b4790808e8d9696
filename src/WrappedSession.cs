using System.Collections.Generic;

internal class WrappedSession : Key2
{
    private readonly bool forEncryption;
    internal readonly IAuthCipher Authenticator;
    private CodeBase state;
    internal WrappedSession(IAuthCipher authenticator, bool forEncryption)
    {
        Authenticator = authenticator;
        this.forEncryption = forEncryption;
    }
}
