/// <summary>
/// Base of the handshake states: holds the validator that checks their parameters.
/// </summary>
internal abstract class HandshakeBase
{
    protected readonly IValidator validator;

    protected HandshakeBase(IValidator validator)
    {
        this.validator = validator;
    }
}
