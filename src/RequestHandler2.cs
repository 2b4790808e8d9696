using System.Collections.Generic;

internal sealed partial class RequestHandler2
{
    private readonly short code;
    private readonly object value;
    public RequestHandler2(short code, object value)
    {
        // The pair is validated before either field is set, so an instance never holds an invalid
        // code/value pair.
        if (!IsValid(code, value))
        {
            throw new System.ArgumentException(StringTable.Get(2070986201), StringTable.Get(2070986231));
        }
        this.code = code;
        this.value = value;
    }
}
