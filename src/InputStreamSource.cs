/// <summary>
/// Wraps a string value of one of several kinds behind IStringValue, cutting the text to at most
/// 200 characters first; a ready-made value can also be passed in as it is.
/// </summary>
internal sealed class InputStreamSource : AdapterBase, ICertificateStore
{
    private const int MaximumLength = 200;

    internal readonly int kind;
    internal readonly IStringValue inner;

    public InputStreamSource(int kind, string text)
    {
        // Example: a 250-character text keeps its first 200 characters; shorter text is kept
        // whole.
        if (text.Length > MaximumLength)
        {
            text = text.Substring(0, MaximumLength);
        }

        this.kind = kind;
        switch (kind)
        {
            // Kind 0 gives a label, 1 a wide string and 3 encoded bytes; kind 2 and every other
            // kind give a byte payload.
            case 0:
                inner = new LabelBase(text);
                break;
            case 1:
                inner = new WideStringValue(text);
                break;
            case 2:
                inner = new BytePayload(text);
                break;
            case 3:
                inner = new EncodedBytes(text);
                break;
            default:
                inner = new BytePayload(text);
                break;
        }
    }

    public InputStreamSource(string text)
    {
        if (text.Length > MaximumLength)
        {
            text = text.Substring(0, MaximumLength);
        }

        kind = 2;
        inner = new BytePayload(text);
    }

    public InputStreamSource(IStringValue inner)
    {
        this.inner = inner;
    }
}
