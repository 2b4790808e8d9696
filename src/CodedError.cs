internal sealed partial class CodedError : ErrorBase {
    private int code;

    private CodedError() {
    }
    /// <summary>
    /// Chains to the private constructor, then keeps the argument unchanged as the code.
    /// </summary>
    public CodedError(int microphoneArrayConfiguration) : this() {
        this.code = microphoneArrayConfiguration;
    }
}
