using System.Collections.Generic;

internal sealed class SourceHolder4 : BlockCipherTransform
{
    private readonly ControlSource source;
    public SourceHolder4(ControlSource source)
    {
        this.source = source;
    }
}
